/*
 * Describes the version 1 PUT call that updates a whole test set and returns it as
 * ResponseTestSetSingle, with ExcludeFromSwagger marking it for omission from the Swagger output.
 * The writable fields are grouped as general, plan, history, system and custom. Most are
 * non-nullable value types, so an omitted date becomes DateTime.MinValue and an omitted number
 * becomes 0; only IsActive can stay null. Custom field values travel in CustomFields, marked by
 * the CustomFields attribute and ICustomFieldsDto.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestSets.V1
{
	/* Request DTO */
	[Api("TestSet Service")]
	[Route("/api/v1/projects/{ProjectId}/testsets/{Id}", "PUT",
		Summary = "Updates a test set",
		Notes =
@"The test set with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Test Sets</i>.")]
	[EntityCodeSpecificRequest(EntityCode.TestSet)]
	[ExcludeFromSwagger]
	public class RequestTestSetPut : IRequestDto, IIdentifiableDto, ICustomFieldsDto, IProjectSpecificDto, IRequestTestSetWrite, IReturn<ResponseTestSetSingle>
	{
		/* Mandatory */
		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test set", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// ID of the test set to update, taken from the /testsets/{Id} path segment.
		/// </summary>
		[ApiMember(Name = "Id", Description = "The ID of the test you need to update", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		[Description("The title (name) of the test set. Cannot be empty")]
		public string Title { get; set; }

		/// <summary>
		/// A plain int, unlike the response's int? FolderId, so this request cannot carry a null
		/// folder; a missing value arrives as 0.
		/// </summary>
		[Description("The ID of the folder to which the test set belongs")]
		public int FolderId { get; set; }

		[Description("Specifies whether the tests in the test set will run in sequence")]
		public bool IsSequential { get; set; }

		/* Optional/Recommended */
		[Description("Specifies whether the test set is enabled (active)")]
		public bool? IsActive { get; set; }

		[Description("The ID of the user to whom the test set is assigned")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// Code strings such as StatusCode, PriorityCode and ExecutionType are carried as text, and
		/// this class does not check them against any list.
		/// </summary>
		[Description("The test set status")]
		public string StatusCode { get; set; }

		[Description("The test set priority")]
		public string PriorityCode { get; set; }

		[Description("Specifies how the test set will run. Possible values are based on the choice list")]
		public string ExecutionType { get; set; }

		[Description("The test set description. Can include HTML markup")]
		public string Description { get; set; }

		[Description("The ID of the user who owns the test set")]
		public int OwnerUserId { get; set; }

		/* Plan Tab */
		[Description("Estimated start date for runing of the test set")]
		public DateTime EstStart { get; set; }

		/// <summary>
		/// Non-nullable DateTime, so leaving EstStart or EstFinish out yields DateTime.MinValue
		/// rather than no date.
		/// </summary>
		[Description("Estimated finish date for the test set runing")]
		public DateTime EstFinish { get; set; }

		/// <summary>
		/// Hours are float, so fractional values such as 1.5 are kept.
		/// </summary>
		[Description("Estimated hours to runing of the test set")]
		public float EstHrs { get; set; }

		[Description("Estimated remaining hours for the test set runing")]
		public float EstHrsRemaining { get; set; }

		/* History Tab */
		[Description("Actual start date for the test set runing")]
		public DateTime ActStart { get; set; }

		[Description("Actual date when the runing of the test set was finished")]
		public DateTime ActFinish { get; set; }

		[Description("Actual hours spent runing of the test set")]
		public float ActHrs { get; set; }

		/// <summary>
		/// A whole percent as int; nothing in this class limits it to 0 to 100.
		/// </summary>
		[Description("Percentage complete of the test set runing")]
		public int PctComplete { get; set; }

		/* System Fields */
		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }

		/// <summary>
		/// OriginalId and ImportId are import bookkeeping, written like any other field on this
		/// call.
		/// </summary>
		[Description("For importing: the import batch number")]
		public int ImportId { get; set; }

		/* Extensibility fields */
		[Description("An array of objects that describe custom fields and their values")]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }
	}
}
