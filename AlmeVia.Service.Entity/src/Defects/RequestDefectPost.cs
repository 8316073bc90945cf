using System;
using System.Collections.Generic;
using System.ComponentModel;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using ZALNETIA.Common.Constants;

namespace AlmeVia.Service.Entity.Defects
{
	/// <summary>
	/// The resource for POSTing single defect.
	/// </summary>
	/// <remarks>
	/// The authenticating user must have the <i>Add</i> privilege for <i>Defects</i>.
	/// </remarks>
	[Api(Description = "Defect Service")]
	[EntityCodeSpecificRequest(EntityCode.Defect)]
	[Route("/api/v1/projects/{ProjectId}/defects", "POST", Summary = "Creates a new defect", Notes = "The authenticating user must have the <i>Add</i> privilege for <i>Defects</i>.")]
	public class RequestDefectPost : IRequestDefectWrite, ICustomFieldsDto, IRequestDto, IReturn<ResponseSingleDefect>
	{
		/// <summary>
		/// The ID of the project containing the defect.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "The ID of the project you want to add the defect to", ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// The defect title (subject). Cannot be empty.
		/// </summary>
		[Description("The defect title (subject). Cannot be empty")]
		public string Title { get; set; }

		/// <summary>
		/// The defect status based on a choice list. Cannot be empty.
		/// </summary>
		[Description("The defect status based on a choice list. Cannot be empty")]
		public string Status { get; set; }

		/// <summary>
		/// Actual date when the defect was fixed.
		/// </summary>
		[Description("Actual date when the defect was fixed")]
		public DateTime ActFinish { get; set; }

		/// <summary>
		/// Actual hours spent fixing the defect.
		/// </summary>
		[Description("Actual hours spent fixing the defect")]
		public decimal ActHrs { get; set; }

		/// <summary>
		/// Actual start date for defect fixing.
		/// </summary>
		[Description("Actual start date for defect fixing")]
		public DateTime ActStart { get; set; }

		/// <summary>
		/// Actual outcome of the actions performed when the defect was found. Can include HTML markup.
		/// </summary>
		[Description("Actual outcome of the actions performed when the defect was found. Can include HTML markup")]
		public string ActualResults { get; set; }

		/// <summary>
		/// The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone.
		/// </summary>
		[Description("The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone")]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// An array of objects that describe custom fields and their values.
		/// </summary>
		[Description("An array of objects that describe custom fields and their values")]
		public IEnumerable<CustomField> CustomFields { get; set; }

		/// <summary>
		/// Long description of the defect. Can include HTML markup.
		/// </summary>
		[Description("Long description of the defect. Can include HTML markup")]
		public string Description { get; set; }

		/// <summary>
		/// Estimated finish date for defect fixing.
		/// </summary>
		[Description("Estimated finish date for defect fixing")]
		public DateTime EstFinish { get; set; }

		/// <summary>
		/// Estimated hours to fix the defect.
		/// </summary>
		[Description("Estimated hours to fix the defect")]
		public decimal EstHrs { get; set; }

		/// <summary>
		/// Estimated remaining hours for defect fixing.
		/// </summary>
		[Description("Estimated remaining hours for defect fixing")]
		public decimal EstHrsRemaining { get; set; }

		/// <summary>
		/// Estimated start date for working on the defect.
		/// </summary>
		[Description("Estimated start date for working on the defect")]
		public DateTime EstStart { get; set; }

		/// <summary>
		/// Expected results of the software if it did not have this defect.
		/// </summary>
		[Description("Expected results of the software if it did not have this defect")]
		public string ExpectedResults { get; set; }

		/// <summary>
		/// The ID of the folder containing the defect, or 0 if the defect is not in any folder.
		/// </summary>
		[Description("The ID of the folder containing the defect, or 0 if the defect is not in any folder")]
		public int FolderId { get; set; }

		/// <summary>
		/// The functional area where the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("The functional area where the defect was found. This value is based on a choice list")]
		public string FunctionalAreaCode { get; set; }

		/// <summary>
		/// How the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("How the defect was found. This value is based on a choice list")]
		public string HowFoundCode { get; set; }

		/// <summary>
		/// The defect type based on a choice list.
		/// </summary>
		[Description("The defect type based on a choice list")]
		public string IssueCode { get; set; }

		/// <summary>
		/// The module where the defect was found. This value is based on a choice list.
		/// </summary>
		[Description("The module where the defect was found. This value is based on a choice list")]
		public string ModuleCode { get; set; }

		/// <summary>
		/// Percentage complete of defect fixing.
		/// </summary>
		[Description("Percentage complete of defect fixing")]
		public int PctComplete { get; set; }

		/// <summary>
		/// The defect priority.
		/// </summary>
		[Description("The defect priority")]
		public string PriorityCode { get; set; }

		/// <summary>
		/// The defect's resolution details. Can include HTML markup.
		/// </summary>
		[Description("The defect's resolution details. Can include HTML markup")]
		public string Resolution { get; set; }

		/// <summary>
		/// The defect's resolution status based on a choice list.
		/// </summary>
		[Description("The defect's resolution status based on a choice list")]
		public string ResolutionCode { get; set; }

		/// <summary>
		/// The defect severity based on a choice list.
		/// </summary>
		[Description("The defect severity based on a choice list")]
		public string SeverityCode { get; set; }

		/// <summary>
		/// The project version that the defect affects. This value is based on a choice list.
		/// </summary>
		[Description("The project version that the defect affects. This value is based on a choice list")]
		public string SoftwareVersionCode { get; set; }

		/// <summary>
		/// Steps to reproduce the defect. Can include HTML markup.
		/// </summary>
		[Description("Steps to reproduce the defect. Can include HTML markup")]
		public string StepsToRepro { get; set; }

		/// <summary>
		/// For importing: to retain the original key that was imported.
		/// </summary>
		[Description("For importing: to retain the original key that was imported")]
		public int OriginalId { get; set; }
	}
}
