/*
 * Declares the PUT request that replaces a defect, which is identified by the project and defect
 * IDs in the path; every writable field comes from the body. All fields are plain auto-properties,
 * so a field left out of the body looks the same as one sent with its default. Strings arrive as
 * null, numbers as 0 and dates as DateTime.MinValue. Custom fields travel as a sequence of
 * CustomField objects next to the fixed fields.
 */
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using System.ComponentModel;
using System.Collections.Generic;

namespace AlmeVia.Service.Entity.Defects
{
	[Api("Defect Service")]
	[Route("/api/v1/projects/{ProjectId}/defects/{Id}", "PUT", Summary = "Updates a defect",
		Notes = "The defect with the specified ID must exist. The authenticating user must have the <i>Update</i> privilege for <i>Defects</i>. ")]
	[EntityCodeSpecificRequestAttribute(EntityCode.DEFECTS)]
	public class RequestDefectPut : IRequestDefectWrite, IIdentifiableDto, ICustomFieldsDto, IRequestDto, IReturn<ResponseSingleDefect>
	{
		#region URL Path Parameters

		[ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the defect",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		[ApiMember(Name = "Id", Description = "The ID of the defect you need to update",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		#endregion

		#region Field Keys

		[Description("The defects title (subject). Cannot be empty")]
		public string Title { get; set; }

		[Description("The defect status based on a choice list. Cannot be empty")]
		public string Status { get; set; }

		/// <summary>
		/// Hours are decimal here, while the single-defect response reports them as float.
		/// </summary>
		[Description("Actual hours spent fixing the defect")]
		public decimal ActHrs { get; set; }

		[Description("Actual outcome of the actions performed when the defect was found. Can include HTML markup")]
		public string ActualResults { get; set; }

		/// <summary>
		/// 0 is the unassigned value, so an omitted assignee and an explicit unassignment look the
		/// same.
		/// </summary>
		[Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
		public int AssigneeUserId { get; set; }

		[Description("Long description of the defect. Can include HTML markup")]
		public string Description { get; set; }

		[Description("Estimated hours to fix the defect")]
		public decimal EstHrs { get; set; }

		[Description("Estimated remaining hours for defect fixing")]
		public decimal EstHrsRemaining { get; set; }

		[Description("Expected results of the software if it did not have this defect")]
		public string ExpectedResults { get; set; }

		/// <summary>
		/// As with the assignee, 0 means no folder, which is also what an omitted FolderId yields.
		/// </summary>
		[Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
		public int FolderId { get; set; }

		[Description("The functional area where the defect was found. This value is based on a choice list")]
		public string FunctionalAreaCode { get; set; }

		/// <summary>
		/// The four dates are non-nullable, so an omitted one arrives as DateTime.MinValue rather
		/// than null. DateCreated and DateUpdated in the response are nullable by contrast.
		/// </summary>
		[Description("Actual start date for defect fixing")]
		public System.DateTime ActStart { get; set; }

		[Description("Actual date when the defect was fixed")]
		public System.DateTime ActFinish { get; set; }

		[Description("Estimated start date for working on the defect")]
		public System.DateTime EstStart { get; set; }

		[Description("Estimated finish date for defect fixing")]
		public System.DateTime EstFinish { get; set; }

		/// <summary>
		/// The code fields hold choice-list entries as plain strings; nothing in this type checks
		/// them against a list.
		/// </summary>
		[Description("How the defect was found. This value is based on a choice list")]
		public string HowFoundCode { get; set; }

		[Description("The defect type based on a choice list")]
		public string IssueCode { get; set; }

		[Description("The module where the defect was found. This value is based on a choice list")]
		public string ModuleCode { get; set; }

		[Description("The ID of the user who owns the defect")]
		public int OwnerUserId { get; set; }

		[Description("The defect's resolution status based on a choice list")]
		public string ResolutionCode { get; set; }

		/// <summary>
		/// Nothing in this type limits the value to a percentage range.
		/// </summary>
		[Description("Percentage complete of defect fixing")]
		public int PctComplete { get; set; }

		[Description("The defect priority")]
		public string PriorityCode { get; set; }

		[Description("The defect's resolution status based on a choice list")]
		public string Resolution { get; set; }

		[Description("The defect severity based on a choice list")]
		public string SeverityCode { get; set; }

		[Description("The project version that the defect affects. This value is based on a choice list")]
		public string SoftwareVersionCode { get; set; }

		[Description("Steps to reproduce the defect. Can include HTML markup")]
		public string StepsToRepro { get; set; }

		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }

		/// <summary>
		/// Null when the body has no CustomFields member.
		/// </summary>
		[CustomFields]
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		#endregion
	}
}
