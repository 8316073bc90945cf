/*
 * Carries one agile task back to a client: its identity, scheduling, effort and cost, people,
 * escalation history, attachment counts, custom fields and the caller's permissions. It is a
 * response DTO with no route of its own. Most numeric and date fields are nullable, so a task with
 * no estimate, start date or folder serializes those as null rather than zero. Identifiers, update
 * metadata and NbrEscalations are plain values that always carry a number.
 */
using System;
using System.Collections.Generic;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.ComponentModel;

namespace AlmeVia.Service.Entity.ProjectTask
{
    [Api("ProjectTask Service")]
    public class ResponseSingleProjectTask : IResponseDto, ICustomFieldsDto, IProjectSpecificDto, IAclGroupDto, IIdentifiableDto,
        IHasFolderDto 
    {
        [Description("The ID of a project the agile task belongs to")]
        public int ProjectId { get; set; }
        [Description("The unique identifier of the agile task")]
        public int Id { get; set; }
        [Description("The type of the item")]
        public string TaskTypeCode { get; set; }
        [Description("The agile task title (subject). Cannot be empty")]
        public string Title { get; set; }

        /// <summary>
        /// PctComplete is a nullable byte, so the type allows 0 to 255 or null.
        /// </summary>
        [Description("Percentage of the agile task completing")]
        public byte? PctComplete { get; set; }
        /// <summary>
        /// Hours and costs use decimal, which keeps values such as 2.5 hours or a cost of 10.10
        /// exact instead of rounding them as binary floating point would.
        /// </summary>
        [Description("Estimated hours required to finish the agile task")]
        public decimal? EstHrs { get; set; }
        [Description("Actual hours spent working on the agile task")]
        public decimal? ActualHrs { get; set; }
        [Description("The estimated cost of working on the agile task")]
        public decimal? EstCost { get; set; }
        [Description("The actual cost of working on the agile task")]
        public decimal? ActualCost { get; set; }
        [Description("The name of the user who requested the agile task, in the Last name, First name format")]
        public string RequestedBy { get; set; }

        /// <summary>
        /// Owner and assignee are non-nullable ints, unlike FolderId, so a task without one still
        /// carries a number here.
        /// </summary>
        [Description("The ID of the user who owns the agile task")]
        public int OwnerUserId { get; set; }
        [Description("The ID of the user to whom the agile task is assigned")]
        public int AssigneeUserId { get; set; }
        [Description("The priority of the agile task")]
        public string PriorityCode { get; set; }
        [Description("The status of the agile task")]
        public string StatusCode { get; set; }
        /// <summary>
        /// Grouping and SubGrouping share one description, but they are separate string values.
        /// </summary>
        [Description("The mechanism of task grouping")]
        public string Grouping { get; set; }
        [Description("The mechanism of task grouping")]
        public string SubGrouping { get; set; }
        [Description("The list of keywords for searching the agile task")]
        public string Keywords { get; set; }
        /// <summary>
        /// SortOrder is nullable, so a task with no assigned position reports null rather than 0.
        /// </summary>
        [Description("The ordinal number of the agile task specified in the project")]
        public int? SortOrder { get; set; }
        [Description("The description of the agile task")]
        public string Description { get; set; }

        /// <summary>
        /// OriginalId is nullable here, whereas the note DTOs use a plain int for their OriginalId.
        /// </summary>
        [Description("The original ID of the agile task as it was specified in the external file from which it was imported")]
        public int? OriginalId { get; set; }
        [Description("The ID of the operation that imported the agile task from an external file")]
        public int? ImportId { get; set; }

        [Description("The ID of the folder to which the agile task belongs")]
        public int? FolderId { get; set; }
        /// <summary>
        /// EstStart and EstFinish are described with a time part, while the Act dates are described
        /// as dates only; all four share the nullable DateTime type.
        /// </summary>
        [Description("Estimated date and time when working on the agile task starts")]
        public DateTime? EstStart { get; set; }
        [Description("Estimated date and time when working on the agile task finishes")]
        public DateTime? EstFinish { get; set; }
        [Description("Actual date when working on the agile task starts")]
        public DateTime? ActStart { get; set; }
        [Description("Actual date when working on the agile task finishes")]
        public DateTime? ActFinish { get; set; }
        /// <summary>
        /// EstHrsRemaining and ActHrs sit beside EstHrs and ActualHrs with matching descriptions,
        /// yet they are distinct properties and serialize separately.
        /// </summary>
        [Description("Estimated hours required to finish the agile task")]
        public decimal? EstHrsRemaining { get; set; }
        [Description("Actual hours spent working on the agile task")]
        public decimal? ActHrs { get; set; }
        [Description("The ID of the last user who updated the agile task")]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// DateCreated and DateUpdated are non-nullable, so they always serialize with a value,
        /// which is DateTime.MinValue if never set.
        /// </summary>
        [Description("The Date and time when the agile task was created")]
        public DateTime DateCreated { get; set; }
        [Description("The date and time when the agile task was last updated")]
        public DateTime DateUpdated { get; set; }
        [Description("The name of the last user, who updated the agile task, in the Last name, First name format")]
        public string UserName { get; set; }
        [Description("The name of the user, who owns the agile task, in the Last name, First name format.")]
        public string OwnerName { get; set; }
        [Description("The name of the user, to whom the agile task is assigned, in the Last name, First name format")]
        public string AssignedToName { get; set; }
        [Description("The type of the item")]
        public string EventType { get; set; }
        [Description("The latest note attached to the agile task")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// The Nbr counts other than NbrEscalations are nullable, so a reply can leave them null,
        /// which differs from a count of 0.
        /// </summary>
        [Description("The number of files attached to the agile task")]
        public int? NbrFiles { get; set; }
        [Description("The number of notes attached to the agile task")]
        public int? NbrNotes { get; set; }
        [Description("The number of calendar events attached to the agile task")]
        public int? NbrEvents { get; set; }
        [Description("The number of tasks attached to the agile task")]
        public int? NbrTasks { get; set; }
        [Description("The name of the folder to which the agile task belongs")]
        public string FolderName { get; set; }
        /// <summary>
        /// NbrEscalations defaults to 0, while the escalation date and rule ID beside it default to
        /// null.
        /// </summary>
        [Description("The number of times the agile task was processed by escalation rules")]
        public int NbrEscalations { get; set; }
        [Description("The date when the agile task was last processed by an escalation rule")]
        public DateTime? DateLastEscalated { get; set; }
        [Description("The ID of the escalation rule that processed the agile task last")]
        public int? LastEscalationRuleId { get; set; }
        [Description("The name of the escalation rule that processed the agile task last")]
        public string LastEscalationRule { get; set; }
        [Description("The ID of the scheduled event linked to the agile task")]
        public int? ScheduledEventId { get; set; }
        [Description("The entity code of the agile task")]
        public string EntityCode { get; set; }
        [Description("The foreign key")]
        public int? FKId { get; set; }

        /// <summary>
        /// CustomFields is typed as IEnumerable, so any sequence of CustomField can be assigned,
        /// and it stays null unless one is.
        /// </summary>
        [Description("An array of objects that describe custom fields and their values")]
        public IEnumerable<CustomField> CustomFields { get; set; }
        /// <summary>
        /// The documentation names this member AclPermissions while the property itself is
        /// __permissions; ResponseProjectSingle uses the same pairing.
        /// </summary>
        [ApiMember(Name = "AclPermissions", Description = "Permissions sum of Read, Update, Delete and Add.",
            ParameterType = "body", DataType = "PermissionsDto", IsRequired = true)]
        public Permissions __permissions { get; set; }
    }
}
