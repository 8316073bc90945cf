/*
 * Carries one requirement as returned by the service. It holds the requirement's identity and
 * project, status and activity, dates and hour estimates, and the users who own it, opened it, are
 * assigned to it or last updated it. It also holds escalation history, attachment and link counts,
 * custom fields and a permissions object. Each documented property pairs a plain auto-property
 * with an ApiMember attribute whose Name repeats the property name and whose ParameterType is
 * body, so the API documentation lists these members as response body fields. It holds data only:
 * nothing here computes or validates values, so the code that fills it decides what each field
 * contains.
 */
using System.Collections.Generic;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.Requirements
{
    public class ResponseSingleRequirement : IResponseDto,
        IAclGroupDto,
        ICustomFieldsDto,
        IProjectSpecificDto,
        IHasFolderDto
    {
        /// <summary>
        /// The Name strings are written out by hand, so renaming a property without updating its
        /// attribute's Name leaves the documentation showing the old name.
        /// </summary>
        [ApiMember(
                Name = "Id",
                Description = "Unique identifier of the requirement",
                ParameterType = "body",
                DataType = "int")]
        public int Id { get; set; }

        [ApiMember(
                Name = "ProjectId",
                Description = "The ID of the project that contains the requirement",
                ParameterType = "body",
                DataType = "int")]
        public int ProjectId { get; set; }

        [ApiMember(
                Name = "Title",
                Description = "The requirement title (name)",
                ParameterType = "body",
                DataType = "string")]
        public string Title { get; set; }

        /// <summary>
        /// The only property in this class documented as IsRequired. As a plain bool, it reads
        /// false if never set.
        /// </summary>
        [ApiMember(
                Name = "Active",
                Description = "Specifies whether the requirement is enabled (active)",
                ParameterType = "body",
                DataType = "bool",
                IsRequired = true)]
        public bool Active { get; set; }

        [ApiMember(
                Name = "Status",
                Description = "The requirement status",
                ParameterType = "body",
                DataType = "string")]
        public string Status { get; set; }

        /// <summary>
        /// Has no ApiMember attribute, so unlike the other properties it carries no documentation
        /// metadata.
        /// </summary>
        public Permissions __permissions { get; set; }

        /// <summary>
        /// A plain DateTime, so an unset actual finish reads DateTime.MinValue rather than null.
        /// The same holds for ActStart, EstStart, EstFinish and the created, opened and updated
        /// dates.
        /// </summary>
        [ApiMember(
            Name = "ActFinish",
            Description = "The actual date when the requirement was completed",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime ActFinish { get; set; }

        /// <summary>
        /// Being a decimal, the value keeps fractional hours exact: for example, 1.25 hours stays
        /// 1.25 with no binary rounding.
        /// </summary>
        [ApiMember(
            Name = "ActHrs",
            Description = "Actual hours spent working on the requirement",
            ParameterType = "body",
            DataType = "float")]
        public decimal ActHrs { get; set; }

        [ApiMember(
            Name = "ActStart",
            Description = "Actual start date for working on the requirement",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime ActStart { get; set; }

        /// <summary>
        /// AssignedToName and AssigneeUserId are separate properties, and this class does not
        /// derive one from the other.
        /// </summary>
        [ApiMember(
            Name = "AssignedToName",
            Description = "The name of the user to whom the requirement is assigned, in the Lastname, Firstname format",
            ParameterType = "body",
            DataType = "string")]
        public string AssignedToName { get; set; }

        /// <summary>
        /// The documented unassigned value, 0, is also what this int reads when never set.
        /// </summary>
        [ApiMember(
            Name = "AssigneeUserId",
            Description = "The ID of the user the requirement is assigned to, or 0 if the requirement is not assigned to anyone",
            ParameterType = "body",
            DataType = "int")]
        public int AssigneeUserId { get; set; }

        [ApiMember(
            Name = "BusinessRule",
            Description = "Business rule associated with the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string BusinessRule { get; set; }

        [ApiMember(
            Name = "Comments",
            Description = "Comments to the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string Comments { get; set; }

        /// <summary>
        /// Also carries the project's CustomFields attribute, the only property here that does. The
        /// sequence is null when never set.
        /// </summary>
        [ApiMember(
            Name = "CustomFields",
            Description = "An array of objects that describe custom fields and their values",
            ParameterType = "body",
            DataType = "Array",
            IsRequired = false)]
        [CustomFields]
        public IEnumerable<CustomField> CustomFields { get; set; }

        [ApiMember(
            Name = "DateCreated",
            Description = "The date and time when the requirement was created",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime DateCreated { get; set; }

        /// <summary>
        /// DateLastEscalated and LastEscalationRuleId are the only nullable value-type members
        /// besides FolderId. They can hold null where the other dates and IDs fall back to
        /// DateTime.MinValue or 0.
        /// </summary>
        [ApiMember(
            Name = "DateLastEscalated",
            Description = "The date when the requirement was last processed by an escalation rule",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime? DateLastEscalated { get; set; }

        [ApiMember(
            Name = "DateOpened",
            Description = "The date and time when the requirement was opened",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime DateOpened { get; set; }

        [ApiMember(
            Name = "DateUpdated",
            Description = "The date and time when the requirement was last updated",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime DateUpdated { get; set; }

        [ApiMember(
            Name = "Description",
            Description = "Long description of the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string Description { get; set; }

        [ApiMember(
            Name = "EstFinish",
            Description = "The estimate date of the finishing the requirement",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime EstFinish { get; set; }

        /// <summary>
        /// EstHrs and EstHrsRemaining are stored independently with no relation enforced here. For
        /// example, EstHrs 10 with EstHrsRemaining 4 is kept exactly as given.
        /// </summary>
        [ApiMember(
            Name = "EstHrs",
            Description = "Estimated hours to finish the requirement",
            ParameterType = "body",
            DataType = "decimal")]
        public decimal EstHrs { get; set; }

        [ApiMember(
            Name = "EstHrsRemaining",
            Description = "Estimated remaining hours for finishing the requirement",
            ParameterType = "body",
            DataType = "decimal")]
        public decimal EstHrsRemaining { get; set; }

        [ApiMember(
            Name = "EstStart",
            Description = "Estimated start date for working on the requirement",
            ParameterType = "body",
            DataType = "Date")]
        public System.DateTime EstStart { get; set; }

        /// <summary>
        /// Nullable, unlike the int FolderId on the release requests, so it can hold null as well
        /// as 0 or a folder ID.
        /// </summary>
        [ApiMember(
            Name = "FolderId",
            Description = "The ID of the folder containing the requirement, or 0 if the requirement is not in any folder",
            ParameterType = "body",
            DataType = "int")]
        public int? FolderId { get; set; }

        [ApiMember(
            Name = "FolderName",
            Description = "The name of the folder containing the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string FolderName { get; set; }

        /// <summary>
        /// Grouping and SubGrouping are free strings that are null when not set.
        /// </summary>
        [ApiMember(
            Name = "Grouping",
            Description = "The group that contains the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string Grouping { get; set; }

        /// <summary>
        /// A plain int that defaults to 0, the value the description gives for requirements created
        /// in the product.
        /// </summary>
        [ApiMember(
            Name = "ImportId",
            Description = "The ID of the import session, in which the requirement was imported. If the requirement was created in product, the property is 0",
            ParameterType = "body",
            DataType = "int")]
        public int ImportId { get; set; }

        [ApiMember(
            Name = "Keywords",
            Description = "Keywords of the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string Keywords { get; set; }

        [ApiMember(
            Name = "LastEscalationRule",
            Description = "The name of the escalation rule that processed the requirement last",
            ParameterType = "body",
            DataType = "string")]
        public string LastEscalationRule { get; set; }

        [ApiMember(
            Name = "LastEscalationRuleId",
            Description = "The ID of the escalation rule that processed the requirement last",
            ParameterType = "body",
            DataType = "int")]
        public int? LastEscalationRuleId { get; set; }

        /// <summary>
        /// The Nbr counters are plain ints that read 0 when never set. This class stores whatever
        /// count it is given.
        /// </summary>
        [ApiMember(
            Name = "NbrEscalations",
            Description = "The number of times the requirement was processed by escalation rules",
            ParameterType = "body",
            DataType = "Date")]
        public int NbrEscalations { get; set; }

        [ApiMember(
            Name = "NbrEvents",
            Description = "The number of scheduled events associated with the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int NbrEvents { get; set; }

        [ApiMember(
            Name = "NbrFiles",
            Description = "The number of files attached to the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int NbrFiles { get; set; }

        [ApiMember(
            Name = "NbrNotes",
            Description = "The number of notes attached to the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int NbrNotes { get; set; }

        [ApiMember(
            Name = "NbrTasks",
            Description = "The number of tasks linked to the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int NbrTasks { get; set; }

        /// <summary>
        /// Holds only the latest note's text, while NbrNotes counts every attached note.
        /// </summary>
        [ApiMember(
            Name = "NotesDescription",
            Description = "The latest note attached to the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// OpenedBy holds a user ID, while OpenedByName, OpenedByEmail and OpenedByCompany hold
        /// text about the same user. Each is set on its own, and nothing here keeps them
        /// consistent.
        /// </summary>
        [ApiMember(
            Name = "OpenedBy",
            Description = "The ID of the user who opened the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int OpenedBy { get; set; }

        [ApiMember(
            Name = "OpenedByCompany",
            Description = "The company name of the user who registered the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string OpenedByCompany { get; set; }

        [ApiMember(
            Name = "OpenedByEmail",
            Description = "The email address of the user who registered the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string OpenedByEmail { get; set; }

        [ApiMember(
            Name = "OpenedByName",
            Description = "The name of the user who opened the requirement, in the Lastname, Firstname format",
            ParameterType = "body",
            DataType = "string")]
        public string OpenedByName { get; set; }

        /// <summary>
        /// Like ImportId, this is a plain int that defaults to 0 when not set.
        /// </summary>
        [ApiMember(
            Name = "OriginalId",
            Description = "For importing: the original key that was imported",
            ParameterType = "body",
            DataType = "int")]
        public int OriginalId { get; set; }

        [ApiMember(
            Name = "OwnerName",
            Description = "The name of the user who owns the requirement, in the Lastname, Firstname format",
            ParameterType = "body",
            DataType = "string")]
        public string OwnerName { get; set; }

        [ApiMember(
            Name = "OwnerUserId",
            Description = "The ID of the user who owns the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int OwnerUserId { get; set; }

        /// <summary>
        /// A plain int that stores whatever value it is given, such as 75 for a requirement three
        /// quarters done.
        /// </summary>
        [ApiMember(
                Name = "PctComplete",
                Description = "Percentage complete of requirement completing",
                ParameterType = "body",
                DataType = "int")]
        public int PctComplete { get; set; }

        [ApiMember(
            Name = "SubGrouping",
            Description = "The sub group that contains the requirement",
            ParameterType = "body",
            DataType = "string")]
        public string SubGrouping { get; set; }

        /// <summary>
        /// UpdateUserId and UserName describe the same last updater but are separate properties,
        /// each filled on its own.
        /// </summary>
        [ApiMember(
            Name = "UpdateUserId",
            Description = "The ID of the last user who updated the requirement",
            ParameterType = "body",
            DataType = "int")]
        public int UpdateUserId { get; set; }

        [ApiMember(
            Name = "UserName",
            Description = "The name of the last user who updated the requirement, in the Lastname, Firstname format",
            ParameterType = "body",
            DataType = "string")]
        public string UserName { get; set; }
    }
}
