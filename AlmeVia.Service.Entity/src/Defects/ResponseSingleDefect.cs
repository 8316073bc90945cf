/*
 * Describes one defect as the defect endpoints return it, and is the reply type of the defect PUT
 * request. Besides the writable fields, it carries read-only data. This includes the open, resolve
 * and close stamps with the users behind them, display names paired with user IDs, attachment
 * counts and the caller's permissions. Only DateCreated, DateUpdated and FolderId are nullable and
 * can be sent as null. The other dates fall back to DateTime.MinValue and the IDs to 0 when unset.
 */
using System;
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace AlmeVia.Service.Entity.Defects
{
	[Api("Defect Service")]
	public class ResponseSingleDefect : ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IResponseDto, IIdentifiableDto, IHasFolderDto
	{
		#region Field Keys

		/// <summary>
		/// Matches the Id path parameter of the defect PUT request.
		/// </summary>
		[ApiMember(Name = "Id", Description = "Unique identifier of the defect", ParameterType = "body", DataType = "int", IsRequired = true)]
		public int Id { get; set; }

		/// <summary>
		/// Title and Status are the only required body members besides Id, the permissions and
		/// ProjectId.
		/// </summary>
		[ApiMember(Name = "Title", Description = "The defect's title (subject)", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Title { get; set; }

		[ApiMember(Name = "Status", Description = "The defect's status", ParameterType = "body", DataType = "string", IsRequired = true)]
		public string Status { get; set; }

		/// <summary>
		/// Exposed under the property name __permissions while its documentation name is
		/// AclPermissions; per the description, the value combines Read, Update, Delete and Add.
		/// </summary>
		[ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.",
			ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
		public AlmeVia.Service.Entity.Common.Permissions __permissions { get; set; }

		/// <summary>
		/// Non-nullable, so when no value is set it reads DateTime.MinValue, not null.
		/// </summary>
		[ApiMember(Name = "ActFinish", Description = "Actual date when the defect was fixed", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime ActFinish { get; set; }

		/// <summary>
		/// Float here, whereas the PUT request takes decimal; EstHrs and EstHrsRemaining share this
		/// difference.
		/// </summary>
		[ApiMember(Name = "ActHrs", Description = "Actual hours spent fixing the defect", ParameterType = "body", DataType = "float", IsRequired = false)]
		public float ActHrs { get; set; }

		[ApiMember(Name = "ActStart", Description = "Actual start date for defect fixing", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime ActStart { get; set; }

		[ApiMember(Name = "ActualResults", Description = "Actual outcome of the actions performed when the defect was found", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ActualResults { get; set; }

		/// <summary>
		/// Paired with AssigneeUserId below, which holds 0 when nobody is assigned.
		/// </summary>
		[ApiMember(Name = "AssignedToName", Description = "The name of the user assigned to the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string AssignedToName { get; set; }

		[ApiMember(Name = "AssigneeUserId", Description = "The ID of the user to whom the defect is assigned. 0 if the defect is not assigned to anyone", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int AssigneeUserId { get; set; }

		/// <summary>
		/// 0 means not closed; ClosedByName and DateClosed describe the same event.
		/// </summary>
		[ApiMember(Name = "ClosedBy", Description = "The ID of the user who closed the defect, or 0 if the defect is not closed", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int ClosedBy { get; set; }

		[ApiMember(Name = "ClosedByName", Description = "The name of the user who closed the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ClosedByName { get; set; }

		[ApiMember(Name = "CustomFields", Description = "A list of custom fields and their values", ParameterType = "body", DataType = "Array", IsRequired = false)]
		[CustomFields]
		public IEnumerable<CustomField> CustomFields { get; set; }

		/// <summary>
		/// Unlike DateCreated and DateUpdated, this date and the other event dates are
		/// non-nullable, so an unset one reads DateTime.MinValue.
		/// </summary>
		[ApiMember(Name = "DateClosed", Description = "The date and time when the defect was closed", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime DateClosed { get; set; }

		/// <summary>
		/// Nullable, so an unknown creation time is sent as null rather than a minimum date.
		/// </summary>
		[ApiMember(Name = "DateCreated", Description = "The date and time when the record about the defect was created", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime? DateCreated { get; set; }

		[ApiMember(Name = "DateOpened", Description = "The date and time the defect was opened", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime DateOpened { get; set; }

		[ApiMember(Name = "DateResolved", Description = "The date and time when the defect was resolved", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime DateResolved { get; set; }

		/// <summary>
		/// Nullable for the same reason as DateCreated.
		/// </summary>
		[ApiMember(Name = "DateUpdated", Description = "The date and time the defect was last updated", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime? DateUpdated { get; set; }

		[ApiMember(Name = "Description", Description = "Long description of the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Description { get; set; }

		[ApiMember(Name = "EstFinish", Description = "Estimated finish date for defect fixing", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime EstFinish { get; set; }

		[ApiMember(Name = "EstHrs", Description = "Estimated hours to fix the defect", ParameterType = "body", DataType = "float", IsRequired = false)]
		public float EstHrs { get; set; }

		[ApiMember(Name = "EstHrsRemaining", Description = "Estimated remaining hours for defect fixing", ParameterType = "body", DataType = "float", IsRequired = false)]
		public float EstHrsRemaining { get; set; }

		[ApiMember(Name = "EstStart", Description = "Estimated start date for working on the defect", ParameterType = "body", DataType = "DateTime", IsRequired = false)]
		public DateTime EstStart { get; set; }

		[ApiMember(Name = "ExpectedResults", Description = "Expected results of the software if it did not have this defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ExpectedResults { get; set; }

		/// <summary>
		/// Nullable here, while the PUT request uses 0 for no folder; FolderName names the same
		/// folder.
		/// </summary>
		[ApiMember(Name = "FolderId", Description = "The ID of the folder containing the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int? FolderId { get; set; }

		[ApiMember(Name = "FolderName", Description = "The name of the folder containing the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string FolderName { get; set; }

		[ApiMember(Name = "FunctionalAreaCode", Description = "The functional area where the defect was found", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string FunctionalAreaCode { get; set; }

		[ApiMember(Name = "HowFoundCode", Description = "How the defect was found", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string HowFoundCode { get; set; }

		[ApiMember(Name = "ImportId", Description = "For importing: the import batch number", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int ImportId { get; set; }

		[ApiMember(Name = "IssueCode", Description = "The defect type based on a choice list", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string IssueCode { get; set; }

		[ApiMember(Name = "ModuleCode", Description = "The module where the defect was found", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ModuleCode { get; set; }

		/// <summary>
		/// The four Nbr counts are plain ints and read 0 when unset.
		/// </summary>
		[ApiMember(Name = "NbrEvents", Description = "The number of calendar events attached to the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrEvents { get; set; }

		[ApiMember(Name = "NbrFiles", Description = "The number of files attached to the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrFiles { get; set; }

		[ApiMember(Name = "NbrNotes", Description = "The number of notes attached to the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrNotes { get; set; }

		[ApiMember(Name = "NbrTasks", Description = "The number of tasks attached to the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int NbrTasks { get; set; }

		[ApiMember(Name = "NotesDescription", Description = "The latest note attached to the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string NotesDescription { get; set; }

		/// <summary>
		/// The ID of the creator; OpenedByName, OpenedByEmail and OpenedByCompany describe the same
		/// user.
		/// </summary>
		[ApiMember(Name = "OpenedBy", Description = "The ID of the user who created the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int OpenedBy { get; set; }

		[ApiMember(Name = "OpenedByCompany", Description = "The company name of the user who created the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string OpenedByCompany { get; set; }

		[ApiMember(Name = "OpenedByEmail", Description = "The email address of the user, who created the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string OpenedByEmail { get; set; }

		[ApiMember(Name = "OpenedByName", Description = "The name of the user who created the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string OpenedByName { get; set; }

		/// <summary>
		/// Echoes the OriginalId that the PUT request accepts; ImportId has no counterpart in that
		/// request.
		/// </summary>
		[ApiMember(Name = "OriginalId", Description = "For importing: to retain the original key that was imported", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int OriginalId { get; set; }

		[ApiMember(Name = "OriginCode", Description = "Reserved", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string OriginCode { get; set; }

		[ApiMember(Name = "OwnerName", Description = "The name of the user who created the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string OwnerName { get; set; }

		[ApiMember(Name = "OwnerUserId", Description = "The ID of the user who owns the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int OwnerUserId { get; set; }

		/// <summary>
		/// A plain int; nothing in this type bounds it to the range 0 to 100.
		/// </summary>
		[ApiMember(Name = "PctComplete", Description = "Percentage complete of defect fixing", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int PctComplete { get; set; }

		/// <summary>
		/// Priority and severity are choice-list codes carried as strings.
		/// </summary>
		[ApiMember(Name = "PriorityCode", Description = "The defect priority", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string PriorityCode { get; set; }

		/// <summary>
		/// The project that holds the defect, as given in the request path.
		/// </summary>
		[ApiMember(Name = "ProjectId", Description = "Id of a project the test belongs to.",
			ParameterType = "path", DataType = "int", IsRequired = true)]
		public int ProjectId { get; set; }

		/// <summary>
		/// Free-text resolution details, while ResolutionCode holds the choice-list status.
		/// </summary>
		[ApiMember(Name = "Resolution", Description = "The defect's resolution details", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string Resolution { get; set; }

		[ApiMember(Name = "ResolutionCode", Description = "The defect's resolution status based on a choice list", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ResolutionCode { get; set; }

		/// <summary>
		/// An int user ID, paired with ResolvedByName for display.
		/// </summary>
		[ApiMember(Name = "ResolvedBy", Description = "The name of the user who marked the defect as resolved, in the Lastname, Firstname format", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int ResolvedBy { get; set; }

		[ApiMember(Name = "ResolvedByName", Description = "The name of the user who resolved the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string ResolvedByName { get; set; }

		[ApiMember(Name = "SeverityCode", Description = "The defect severity", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string SeverityCode { get; set; }

		[ApiMember(Name = "SoftwareVersionCode", Description = "The project version that the defect affects", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string SoftwareVersionCode { get; set; }

		[ApiMember(Name = "StepsToRepro", Description = "Steps to reproduce the defect", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string StepsToRepro { get; set; }

		/// <summary>
		/// Paired with UserName, which carries the display name of the same user.
		/// </summary>
		[ApiMember(Name = "UpdateUserId", Description = "The ID of the user who last updated the defect", ParameterType = "body", DataType = "int", IsRequired = false)]
		public int UpdateUserId { get; set; }

		[ApiMember(Name = "UserName", Description = "The name of the user who last updated the defect, in the Lastname, Firstname format", ParameterType = "body", DataType = "string", IsRequired = false)]
		public string UserName { get; set; }

		#endregion
	}
}
