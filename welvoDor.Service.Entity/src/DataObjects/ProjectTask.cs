/*
 * A data contract for one project task or scheduled item, derived from Custom and implementing
 * ISoapObject, with each of its own members serialized under its property name. It holds
 * scheduling dates, estimated and actual hours and costs, recurrence and meeting links, reminder
 * settings and counts of attached items. It performs no calculation or validation: all values are
 * set by whoever fills it. Some dates are nullable and others are not, so an unset date goes out
 * as null or as DateTime.MinValue depending on the member.
 */
using System;
using welvoDor.Service.Entity.Common.DataObjects.Interfaces;


namespace welvoDor.Service.Entity.DataObjects
{
    [System.Runtime.Serialization.DataContract(Namespace = "http://www.alvora.com/")]
    public class ProjectTask : Custom, ISoapObject
    {
        [System.Runtime.Serialization.DataMember(Name = "TaskId")]
        public int TaskId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "TaskTypeCode")]
        public string TaskTypeCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Title")]
        public string Title { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "MLSId")]
        public int MLSId { get; set; }

        /// <summary>
        /// DateBegin, DateEnd and DateDue are nullable, so a task without them sends null. The
        /// estimated and actual start and finish dates further down are non-nullable and default to
        /// DateTime.MinValue instead.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "DateBegin")]
        public DateTime? DateBegin { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateEnd")]
        public DateTime? DateEnd { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateDue")]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// A plain int with no bounds enforced, so values outside 0 to 100 are accepted.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstHrs")]
        public decimal EstHrs { get; set; }

        /// <summary>
        /// ActualHrs and the later ActHrs are separate members, as are EstHrs and EstHrsRemaining.
        /// None of them is derived from another, so updating one leaves the others unchanged.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ActualHrs")]
        public decimal ActualHrs { get; set; }

        /// <summary>
        /// Costs are decimals with no sign or range checks, and nothing here relates them to hours.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "EstCost")]
        public decimal EstCost { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActualCost")]
        public decimal ActualCost { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "RequestedBy")]
        public string RequestedBy { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OwnerUserId")]
        public int OwnerUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AssigneeUserId")]
        public int AssigneeUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Grouping")]
        public string Grouping { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Keywords")]
        public string Keywords { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "SortOrder")]
        public int SortOrder { get; set; }

        /// <summary>
        /// A single string; how several addresses are separated is up to the code that reads it.
        /// DateOtherReminder below is null when no reminder date is set.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OtherReminderEmails")]
        public string OtherReminderEmails { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateOtherReminder")]
        public DateTime? DateOtherReminder { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "Description")]
        public string Description { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsOnActivityRpt")]
        public string IsOnActivityRpt { get; set; }

        /// <summary>
        /// TaskUnits and TaskDuration are independent: one is an int and the other a string, with
        /// no conversion between them in this type.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "TaskUnits")]
        public int TaskUnits { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "TaskDuration")]
        public string TaskDuration { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ShowTimeAs")]
        public string ShowTimeAs { get; set; }

        /// <summary>
        /// IsRecurring and IsMeeting are strings rather than bools, and their accepted values are
        /// fixed by the reading code. This type does not tie them to FirstRecurTaskId or
        /// FirstMeetingTaskId.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "IsRecurring")]
        public string IsRecurring { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "IsMeeting")]
        public string IsMeeting { get; set; }

        /// <summary>
        /// An int, so a task with no first recurring task carries 0 rather than null.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "FirstRecurTaskId")]
        public int FirstRecurTaskId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FirstMeetingTaskId")]
        public int FirstMeetingTaskId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FolderId")]
        public int FolderId { get; set; }

        /// <summary>
        /// A string id kept as given; nothing here checks its format.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OutlookId")]
        public string OutlookId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EventType")]
        public string EventType { get; set; }

        /// <summary>
        /// FKId and EntityCode are plain values, and nothing here checks that the pair matches an
        /// existing record.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "FKId")]
        public int FKId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "FolderName")]
        public string FolderName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ImportId")]
        public int ImportId { get; set; }

        /// <summary>
        /// These four counts are stored values, not computed from collections on this object.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NbrTasks")]
        public int NbrTasks { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }

        /// <summary>
        /// A non-nullable int here, so an unset value is sent as 0, whereas Notes declares the same
        /// member as int?.
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "OriginalId")]
        public int OriginalId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ProjId")]
        public int ProjId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ScheduledEventId")]
        public int ScheduledEventId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "UserName")]
        public string UserName { get; set; }

        /// <summary>
        /// Non-nullable, unlike DateBegin and DateEnd, so unset values serialize as
        /// DateTime.MinValue and readers have to treat that value as "no date".
        /// </summary>
        [System.Runtime.Serialization.DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "ActHrs")]
        public decimal ActHrs { get; set; }

        [System.Runtime.Serialization.DataMember(Name = "EstHrsRemaining")]
        public decimal EstHrsRemaining { get; set; }

    }
}
