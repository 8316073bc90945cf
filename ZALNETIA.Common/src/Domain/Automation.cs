using System;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ServiceStack.DataAnnotations;

namespace ZALNETIA.Common.Domain
{
	/// <summary>
	/// Automated script attached to a test, run by an agent (Agent) on a test host. Which of
	/// StartClass/UseMaven, TestFixture, EntryPoint or TestSuite/TestCase/ReportType apply depends
	/// on the agent; CustomArgs is passed on. RunInplace above 0 runs the project in place.
	/// </summary>
	[OpenApiTag("Automations")]
	public class Automation : IEntity, IIdentifiableEntity<int>, IHasTestId, IProjectSpecificDomainEntity, IHasTitle, IHasIsActive, IHasCreator,
		IHasDateCreated, IHasDateOpened, IHasDateUpdated, IHasUpdateUser
	{
		[NonAuditable]
		[AutoIncrement, PrimaryKey]
		[AutoQueryable]
		[IntegerIdentifier]
		public int Id { get; set; }

		public string Agent { get; set; }

		public bool IsActive { get; set; }

		[NonAuditable]
		public int TestId { get; set; }

		[NonAuditable]
		public int ProjectId { get; set; }

		[NonAuditable]
		public int? AttachmentId { get; set; }

		public string EntryPoint { get; set; }

		public string Title { get; set; }

		public int? TimeOut { get; set; }

		public string StartClass { get; set; }

		public bool UseMaven { get; set; }

		public string TestFixture { get; set; }

		public int RunInplace { get; set; }

		public string TestSuite { get; set; }

		public string TestCase { get; set; }

		public string ReportType { get; set; }

		public string CustomArgs { get; set; }

		[NonAuditable]
		public DateTime DateUpdated { get; set; }

		[NonAuditable]
		public DateTime DateCreated { get; set; }

		[NonAuditable]
		public DateTime DateOpened { get; set; }

		[NonAuditable]
		public int CreateUserId { get; set; }

		[NonAuditable]
		public int UpdateUserId { get; set; }

		// External
		[NonAuditable]
		public string OpenedByName { get; set; }

		[NonAuditable]
		public string UserName { get; set; }

		[NonAuditable]
		public string FileName { get; set; }

		[NonAuditable]
		public string FileFormatCode { get; set; }

		[NonAuditable]
		public string LinkName { get; set; }

		[NonAuditable]
		public string RunInplaceDescription { get; set; }

		[NonAuditable]
		public string ScriptName { get; set; }

		/// <summary>
		/// The script file, when loaded with the automation.
		/// </summary>
		[Ignore]
		[NonAuditable]
		public FileAttachment Attachment { get; set; }
	}
}
