using System;

using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    /// <summary>
    /// Project Task - an item of work created associated to a project
    /// (Also holds Project Plan Work Packages where EntityCode == "PPT")
    /// </summary>
    public class ProjectTask : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasAssignee, IHasDateCreated, IHasDateUpdated, IEntityCodeSpecificEntity, IHasOwner, IHasStatusCode, IHasTitle, IHasEscalationRule, IHasFolder, IHasPlanning, IHasUpdateUser
    {
        /// <summary>gets/sets Auto Number PK</summary>
        [NonAuditable]
        public int Id { get; set; }

        /// <summary>gets/sets Project Task belongs to this Project</summary>
        [NonAuditable]
        public int ProjectId { get; set; }

        /// <summary>gets/sets Type of task (FK lookup) - i.e. Story, Defect, Change, Task</summary>
        public string TaskTypeCode { get; set; }

        /// <summary>gets/sets Title</summary>
        public string Title { get; set; }

        /// <summary>gets/sets Optional FK ID of corresponding diagram/mindmap shape object</summary>
        public int? MLSId { get; set; }

        /// <summary>gets/sets Start Date of the task</summary>
        public DateTime? DateBegin { get; set; }

        /// <summary>gets/sets End Date of the task</summary>
        public DateTime? DateEnd { get; set; }

        /// <summary>gets/sets Suggested Due Date for the task</summary>
        public DateTime? DateDue { get; set; }

        /// <summary>gets/sets Total hours spent for the task</summary>
        public decimal? ActualHrs { get; set; }

        /// <summary>gets/sets Estimated Cost for the task</summary>
        public decimal? EstCost { get; set; }

        /// <summary>gets/sets Actual Cost for the task</summary>
        public decimal? ActualCost { get; set; }

        /// <summary>gets/sets Who requested the task be done? (i.e. a customer)</summary>
        public string RequestedBy { get; set; }

        /// <summary>gets/sets Person responsible for the task</summary>
        [NonAuditable]
        public int OwnerUserId { get; set; }

        /// <summary>gets/sets Person who completes the task</summary>
        [NonAuditable]
        public int AssigneeUserId { get; set; }

        /// <summary>gets/sets FK relation to importance of the task</summary>
        public string PriorityCode { get; set; }

        /// <summary>gets/sets FK relation to status of the task</summary>
        public string StatusCode { get; set; }

        /// <summary>gets/sets User selectable grouping</summary>
        public string Grouping { get; set; }

        /// <summary>gets/sets User selectable sub-grouping</summary>
        public string SubGrouping { get; set; }

        /// <summary>gets/sets Comma-delimited list of keywords</summary>
        public string Keywords { get; set; }

        /// <summary>gets/sets user-selectable sort order</summary>
        public int? SortOrder { get; set; }

        /// <summary>gets/sets other email addresses reminders are sent to for this task</summary>
        public string OtherReminderEmails { get; set; }

        /// <summary>gets/sets Date reminder email was last sent for this task</summary>
        public DateTime? DateOtherReminder { get; set; }

        /// <summary>gets/sets Description of the task</summary>
        public string Description { get; set; }

        /// <summary>gets/sets whether row is included on activities report</summary>
        public bool IsOnActivityRpt { get; set; }

        /// <summary>gets/sets UpdateUserId</summary>
        [NonAuditable]
        public int UpdateUserId { get; set; }

        /// <summary>gets/sets Date/Time row was created</summary>
        [NonAuditable]
        public DateTime DateCreated { get; set; }

        /// <summary>gets/sets Date/Time row was updated</summary>
        [NonAuditable]
        public DateTime DateUpdated { get; set; }

        /// <summary>gets/sets OriginalId</summary>
        [NonAuditable]
        public int? OriginalId { get; set; }

        /// <summary>gets/sets ImportId</summary>
        [NonAuditable]
        public int? ImportId { get; set; }

        /// <summary>gets/sets TaskUnits</summary>
        public int? TaskUnits { get; set; }

        /// <summary>gets/sets TaskDuration</summary>
        public string TaskDuration { get; set; }

        /// <summary>gets/sets ShowTimeAs</summary>
        public string ShowTimeAs { get; set; }

        /// <summary>gets/sets whether recurring</summary>
        public bool IsRecurring { get; set; }

        /// <summary>gets/sets whether this is a meeting</summary>
        public bool IsMeeting { get; set; }

        /// <summary>gets/sets first ProjectTaskId that was used to create this recurring row</summary>
        public int? FirstRecurTaskId { get; set; }

        /// <summary>gets/sets first ProjectTaskId that was used to create this meeting row</summary>
        public int? FirstMeetingTaskId { get; set; }

        /// <summary>gets/sets FolderId</summary>
        [NonAuditable]
        public int FolderId { get; set; }

        /// <summary>gets/sets OutlookId</summary>
        public string OutlookId { get; set; }

        /// <summary>gets/sets UserName of user who updated the record</summary>
        [NonAuditable]
        public string UserName { get; set; }

        /// <summary>gets/sets Owner name</summary>
        public string OwnerName { get; set; }

        /// <summary>gets/sets Assignee name</summary>
        public string AssignedToName { get; set; }

        /// <summary>gets/sets EventType</summary>
        public string EventType { get; set; }

        /// <summary>gets/sets last notes row description</summary>
        [NonAuditable]
        public string NotesDescription { get; set; }

        /// <summary>gets/sets total # files attached to this task; can be 0</summary>
        [NonAuditable]
        public int NbrFiles { get; set; }

        /// <summary>gets/sets total # notes for this task; can be 0</summary>
        [NonAuditable]
        public int NbrNotes { get; set; }

        /// <summary>gets/sets total # events for this task; can be 0</summary>
        [NonAuditable]
        public int NbrEvents { get; set; }

        /// <summary>gets/sets total # related tasks for this task; can be 0</summary>
        [NonAuditable]
        public int NbrTasks { get; set; }

        /// <summary>gets/sets FolderName</summary>
        public string FolderName { get; set; }

        /// <summary>gets/sets FolderIsActive</summary>
        public bool FolderIsActive { get; set; }

        /// <summary>gets/sets total # escalation rules associated with this entity</summary>
        [NonAuditable]
        public int NbrEscalations { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the date/time of the last escalation rule</summary>
        [NonAuditable]
        public DateTime? DateLastEscalated { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the FK Id of the last escalation rule</summary>
        [NonAuditable]
        public int? LastEscalationRuleId { get; set; }

        /// <summary>gets/sets if any escalation rules have been executed on this entity the Name of the last escalation rule</summary>
        [NonAuditable]
        public string LastEscalationRule { get; set; }

        /// <summary>gets/sets ScheduledEventID</summary>
        [NonAuditable]
        public int? ScheduledEventId { get; set; }

        /// <summary>gets/sets the #entity.code value of this row</summary>
        [NonAuditable]
        public string EntityCode { get; set; }

        /// <summary>gets/sets if this row represents a Project Plan Task (i.e. EntityCode == PPT), we can store the corresponding #projectplan.Id value and leverage this field for Work Package to Phase(s) linkage</summary>
        [NonAuditable]
        public int? FKId { get; set; }

        /// <summary>gets/sets estimated hrs</summary>
        public decimal EstHrs { get; set; }

        /// <summary>gets/sets estimated start</summary>
        public DateTime EstStart { get; set; }

        /// <summary>gets/sets estimated finish</summary>
        public DateTime EstFinish { get; set; }

        /// <summary>gets/sets percent complete, should only be manually set in cases of reference - otherwise, use EstHrs/EstHrsRemaining</summary>
        public int PctComplete { get; set; }

        /// <summary>gets/sets actual hrs</summary>
        public decimal ActHrs { get; set; }

        /// <summary>gets/sets actual start</summary>
        public DateTime ActStart { get; set; }

        /// <summary>gets/sets actual finish</summary>
        public DateTime ActFinish { get; set; }

        /// <summary>calculated EstHrs-ActHrs; optional</summary>
        public decimal EstHrsRemaining { get; set; }
    }
}
