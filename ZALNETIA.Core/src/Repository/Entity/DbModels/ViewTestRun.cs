/*
 * Maps the dbo.View_TestRuns view to one object per test run for ServiceStack OrmLite, keyed by
 * the TestRunId column read into Id, and tags the type with the "TestRuns" cache name. Plain id
 * and count columns sit beside text columns such as TestSetName and RunByUserName, and those text
 * columns are marked NotUpdatableField.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
	using System;
	using System.ComponentModel.DataAnnotations;
	using ServiceStack.DataAnnotations;
	using ServiceStack.OrmLite;
	using ZALNETIA.Common.Attributes;
	using ZALNETIA.Core.Repository.Entity.Attributes;
	using ZALNETIA.Core.Repository.Entity.Interfaces;

	[Schema("dbo")]
	[Alias("View_TestRuns")]
	[Cacheable("TestRuns")]
	public class ViewTestRun : IDbEntity, ZALNETIA.Common.Contracts.IIdentifiableEntity<int>
	{
		/// <summary>
		/// The alias reads the view's TestRunId column into Id, which lets the type satisfy
		/// IIdentifiableEntity&lt;int&gt;.
		/// </summary>
		[Alias("TestRunId")]
		[NotUpdatableField]
		[Required]
		[PrimaryKey]
		public int Id { get; set; }

		public int? TestSetId { get; set; }

		[NotUpdatableField]
		public string TestSetName { get; set; }

		public int? TestConfigId { get; set; }

		[NotUpdatableField]
		public string ConfigurationName { get; set; }

		public int? ReleaseId { get; set; }

		[DoNotCopyToRecordset]
		public int? ProjId { get; set; }

		[Required]
		public int RunByUserId { get; set; }

		[NotUpdatableField]
		public string RunByUserName { get; set; }

		/// <summary>
		/// IsSequential is held as a string rather than a bool, so any test of it compares text.
		/// </summary>
		[Required]
		public string IsSequential { get; set; }

		[Required]
		public string StatusCode { get; set; }

		[Required]
		public string ExecutionType { get; set; }

		/// <summary>
		/// DateStarted is the only non-nullable date; DateFinished and RunningSince may be null.
		/// </summary>
		[Required]
		public DateTime DateStarted { get; set; }

		public DateTime? DateFinished { get; set; }

		public int? NbrTests { get; set; }

		public int? NbrPassed { get; set; }

		public int? NbrFailed { get; set; }

		public int? NbrBlocked { get; set; }

		public int? NbrSkipped { get; set; }

		public int? NbrNotApplicable { get; set; }

		public int? NbrAwaitingRun { get; set; }

		/// <summary>
		/// RunTime is a nullable int, and its text form arrives separately in RunTimeFormated
		/// instead of being built here.
		/// </summary>
		public int? RunTime { get; set; }

		[NotUpdatableField]
		public string RunTimeFormated { get; set; }

		[NotUpdatableField]
		public string ReleaseName { get; set; }

		[Required]
		public int RunByHostId { get; set; }

		[NotUpdatableField]
		public string TestHost { get; set; }

		public string Agents { get; set; }

		public int? ScheduleId { get; set; }

		public DateTime? RunningSince { get; set; }

		public string CustomFieldsDefinition { get; set; }

		public string TestRunParams { get; set; }

		[NotUpdatableField]
		public string IsCBT { get; set; }

		[NotUpdatableField]
		public string OperatingSystem { get; set; }

		[NotUpdatableField]
		public string Browser { get; set; }

		[NotUpdatableField]
		public string Resolution { get; set; }

		[NotUpdatableField]
		public int? NbrActualResultFiles { get; set; }
	}
}
