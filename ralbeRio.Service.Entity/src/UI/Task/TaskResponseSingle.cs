/*
 * Defines the serialized shape of one task sent to the UI: scheduling dates, effort and cost
 * figures, people ids and names, counters, escalation details, ninety custom text slots and linked
 * items. DataContract makes serialization opt-in. Every property carries DataMember with a Name
 * equal to its C# name, so the wire names stay fixed even if a property is renamed later. Nothing
 * in the class computes or checks a value; each property is a plain auto-property.
 */
using ServiceStack.ServiceHost;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Domain;

namespace ralbeRio.Service.Entity.UI.Task
{
    /// <summary>
    /// A property added without DataMember is left out by serializers that honour DataContract.
    /// ApiAttribute is the Api attribute written with its full class name.
    /// </summary>
    [DataContract]
    [ApiAttribute]
    public class TaskResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, ICustomSpecificDto, IRelatedTo<ProjectTask>, ILinkedItemsDto, ILinkedItemId
    {
        /// <summary>
        /// Id and ProjectId are non-nullable ints, so an unset value serializes as 0, not null.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }
        [DataMember(Name = "ProjectId")]
        public int ProjectId { get; set; }
        /// <summary>
        /// TaskTypeCode, PriorityCode and StatusCode are free strings; this type enforces no set of
        /// allowed codes.
        /// </summary>
        [DataMember(Name = "TaskTypeCode")]
        public string TaskTypeCode { get; set; }
        [DataMember(Name = "Title")]
        public string Title { get; set; }
        /// <summary>
        /// MLSId and the begin, end and due dates are nullable and may be absent. EstStart and the
        /// other schedule dates further down are not nullable.
        /// </summary>
        [DataMember(Name = "MLSId")]
        public int? MLSId { get; set; }
        [DataMember(Name = "DateBegin")]
        public DateTime? DateBegin { get; set; }
        [DataMember(Name = "DateEnd")]
        public DateTime? DateEnd { get; set; }
        [DataMember(Name = "DateDue")]
        public DateTime? DateDue { get; set; }
        /// <summary>
        /// PctComplete is a plain int with no range check, so a value outside 0 to 100 passes
        /// through unchanged.
        /// </summary>
        [DataMember(Name = "PctComplete")]
        public int PctComplete { get; set; }
        /// <summary>
        /// Effort and money use mixed types: EstHrs is a non-nullable float, while ActualHrs,
        /// EstCost and ActualCost are nullable decimals. Moving between them needs explicit casts.
        /// Near 12345 hours a float's step is about 0.001, so finer fractions are lost.
        /// </summary>
        [DataMember(Name = "EstHrs")]
        public float EstHrs { get; set; }
        [DataMember(Name = "ActualHrs")]
        public decimal? ActualHrs { get; set; }
        [DataMember(Name = "EstCost")]
        public decimal? EstCost { get; set; }
        [DataMember(Name = "ActualCost")]
        public decimal? ActualCost { get; set; }
        /// <summary>
        /// RequestedBy is free text, while OwnerUserId and AssigneeUserId are nullable ids whose
        /// display names travel separately in OwnerName and AssignedToName.
        /// </summary>
        [DataMember(Name = "RequestedBy")]
        public string RequestedBy { get; set; }
        [DataMember(Name = "OwnerUserId")]
        public int? OwnerUserId { get; set; }
        [DataMember(Name = "AssigneeUserId")]
        public int? AssigneeUserId { get; set; }
        [DataMember(Name = "PriorityCode")]
        public string PriorityCode { get; set; }
        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }
        [DataMember(Name = "Grouping")]
        public string Grouping { get; set; }
        [DataMember(Name = "SubGrouping")]
        public string SubGrouping { get; set; }
        [DataMember(Name = "Keywords")]
        public string Keywords { get; set; }
        /// <summary>
        /// SortOrder is nullable, so anything that orders tasks by it must place those with no
        /// value.
        /// </summary>
        [DataMember(Name = "SortOrder")]
        public int? SortOrder { get; set; }
        /// <summary>
        /// OtherReminderEmails is one string, not a list; this type defines no separator between
        /// addresses.
        /// </summary>
        [DataMember(Name = "OtherReminderEmails")]
        public string OtherReminderEmails { get; set; }
        [DataMember(Name = "DateOtherReminder")]
        public DateTime? DateOtherReminder { get; set; }
        [DataMember(Name = "Description")]
        public string Description { get; set; }
        /// <summary>
        /// IsOnActivityRpt, IsRecurring and IsMeeting are strings rather than bools, so their flag
        /// values pass through as text and must be compared as strings.
        /// </summary>
        [DataMember(Name = "IsOnActivityRpt")]
        public string IsOnActivityRpt { get; set; }
        /// <summary>
        /// UpdateUserId, DateCreated and DateUpdated are non-nullable; a DateTime left unset
        /// serializes as DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "UpdateUserId")]
        public int UpdateUserId { get; set; }
        [DataMember(Name = "DateCreated")]
        public DateTime DateCreated { get; set; }
        [DataMember(Name = "DateUpdated")]
        public DateTime DateUpdated { get; set; }
        [DataMember(Name = "OriginalId")]
        public int? OriginalId { get; set; }
        [DataMember(Name = "ImportId")]
        public int? ImportId { get; set; }
        /// <summary>
        /// TaskUnits is a nullable int and TaskDuration a string; nothing here keeps the two
        /// consistent.
        /// </summary>
        [DataMember(Name = "TaskUnits")]
        public int? TaskUnits { get; set; }
        [DataMember(Name = "TaskDuration")]
        public string TaskDuration { get; set; }
        [DataMember(Name = "ShowTimeAs")]
        public string ShowTimeAs { get; set; }
        [DataMember(Name = "IsRecurring")]
        public string IsRecurring { get; set; }
        [DataMember(Name = "IsMeeting")]
        public string IsMeeting { get; set; }
        /// <summary>
        /// FirstRecurTaskId and FirstMeetingTaskId are nullable, and nothing here ties them to the
        /// IsRecurring and IsMeeting strings.
        /// </summary>
        [DataMember(Name = "FirstRecurTaskId")]
        public int? FirstRecurTaskId { get; set; }
        [DataMember(Name = "FirstMeetingTaskId")]
        public int? FirstMeetingTaskId { get; set; }
        [DataMember(Name = "FolderId")]
        public int? FolderId { get; set; }
        [DataMember(Name = "OutlookId")]
        public string OutlookId { get; set; }
        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are non-nullable, so a task without such a
        /// date reports DateTime.MinValue instead of null. Check for that value before showing or
        /// comparing them.
        /// </summary>
        [DataMember(Name = "EstStart")]
        public DateTime EstStart { get; set; }
        [DataMember(Name = "EstFinish")]
        public DateTime EstFinish { get; set; }
        [DataMember(Name = "ActStart")]
        public DateTime ActStart { get; set; }
        [DataMember(Name = "ActFinish")]
        public DateTime ActFinish { get; set; }
        /// <summary>
        /// EstHrsRemaining and ActHrs are floats, while ActualHrs above is a nullable decimal. The
        /// two actual-hours fields differ in type and nullability, and this type does not keep them
        /// equal.
        /// </summary>
        [DataMember(Name = "EstHrsRemaining")]
        public float EstHrsRemaining { get; set; }
        [DataMember(Name = "ActHrs")]
        public float ActHrs { get; set; }
        /// <summary>
        /// UserName, OwnerName and AssignedToName are display strings kept beside the ids. Nothing
        /// in this class recomputes them, so changing an id on an instance leaves the name as it
        /// was.
        /// </summary>
        [DataMember(Name = "UserName")]
        public string UserName { get; set; }
        [DataMember(Name = "OwnerName")]
        public string OwnerName { get; set; }
        [DataMember(Name = "AssignedToName")]
        public string AssignedToName { get; set; }
        [DataMember(Name = "EventType")]
        public string EventType { get; set; }
        [DataMember(Name = "NotesDescription")]
        public string NotesDescription { get; set; }
        /// <summary>
        /// NbrFiles, NbrNotes, NbrEvents, NbrTasks and NbrEscalations are non-nullable ints, so a
        /// count of zero and a count never filled in look the same.
        /// </summary>
        [DataMember(Name = "NbrFiles")]
        public int NbrFiles { get; set; }
        [DataMember(Name = "NbrNotes")]
        public int NbrNotes { get; set; }
        [DataMember(Name = "NbrEvents")]
        public int NbrEvents { get; set; }
        [DataMember(Name = "NbrTasks")]
        public int NbrTasks { get; set; }
        [DataMember(Name = "FolderName")]
        public string FolderName { get; set; }
        [DataMember(Name = "NbrEscalations")]
        public int NbrEscalations { get; set; }
        /// <summary>
        /// DateLastEscalated and LastEscalationRuleId are nullable and LastEscalationRule is a
        /// string, so all three can be null while NbrEscalations is 0.
        /// </summary>
        [DataMember(Name = "DateLastEscalated")]
        public DateTime? DateLastEscalated { get; set; }
        [DataMember(Name = "LastEscalationRuleId")]
        public int? LastEscalationRuleId { get; set; }
        [DataMember(Name = "LastEscalationRule")]
        public string LastEscalationRule { get; set; }
        [DataMember(Name = "ScheduledEventId")]
        public int? ScheduledEventId { get; set; }
        /// <summary>
        /// EntityCode and FKId form a string and nullable-int pair; nothing here checks that both
        /// are set together.
        /// </summary>
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }
        [DataMember(Name = "FKId")]
        public int? FKId { get; set; }
        /// <summary>
        /// Custom1 through Custom90 are ninety independent string slots, numbered without gaps,
        /// each with a DataMember name matching its property. Adding a slot needs both the property
        /// and its attribute.
        /// </summary>
        [DataMember(Name = "Custom1")]
        public string Custom1 { get; set; }
        [DataMember(Name = "Custom2")]
        public string Custom2 { get; set; }
        [DataMember(Name = "Custom3")]
        public string Custom3 { get; set; }
        [DataMember(Name = "Custom4")]
        public string Custom4 { get; set; }
        [DataMember(Name = "Custom5")]
        public string Custom5 { get; set; }
        [DataMember(Name = "Custom6")]
        public string Custom6 { get; set; }
        [DataMember(Name = "Custom7")]
        public string Custom7 { get; set; }
        [DataMember(Name = "Custom8")]
        public string Custom8 { get; set; }
        [DataMember(Name = "Custom9")]
        public string Custom9 { get; set; }
        [DataMember(Name = "Custom10")]
        public string Custom10 { get; set; }
        [DataMember(Name = "Custom11")]
        public string Custom11 { get; set; }
        [DataMember(Name = "Custom12")]
        public string Custom12 { get; set; }
        [DataMember(Name = "Custom13")]
        public string Custom13 { get; set; }
        [DataMember(Name = "Custom14")]
        public string Custom14 { get; set; }
        [DataMember(Name = "Custom15")]
        public string Custom15 { get; set; }
        [DataMember(Name = "Custom16")]
        public string Custom16 { get; set; }
        [DataMember(Name = "Custom17")]
        public string Custom17 { get; set; }
        [DataMember(Name = "Custom18")]
        public string Custom18 { get; set; }
        [DataMember(Name = "Custom19")]
        public string Custom19 { get; set; }
        [DataMember(Name = "Custom20")]
        public string Custom20 { get; set; }
        /// <summary>
        /// Each slot is null until assigned; whether a null slot appears in the output depends on
        /// the serializer's settings.
        /// </summary>
        [DataMember(Name = "Custom21")]
        public string Custom21 { get; set; }
        [DataMember(Name = "Custom22")]
        public string Custom22 { get; set; }
        [DataMember(Name = "Custom23")]
        public string Custom23 { get; set; }
        [DataMember(Name = "Custom24")]
        public string Custom24 { get; set; }
        [DataMember(Name = "Custom25")]
        public string Custom25 { get; set; }
        [DataMember(Name = "Custom26")]
        public string Custom26 { get; set; }
        [DataMember(Name = "Custom27")]
        public string Custom27 { get; set; }
        [DataMember(Name = "Custom28")]
        public string Custom28 { get; set; }
        [DataMember(Name = "Custom29")]
        public string Custom29 { get; set; }
        [DataMember(Name = "Custom30")]
        public string Custom30 { get; set; }
        [DataMember(Name = "Custom31")]
        public string Custom31 { get; set; }
        [DataMember(Name = "Custom32")]
        public string Custom32 { get; set; }
        [DataMember(Name = "Custom33")]
        public string Custom33 { get; set; }
        [DataMember(Name = "Custom34")]
        public string Custom34 { get; set; }
        [DataMember(Name = "Custom35")]
        public string Custom35 { get; set; }
        [DataMember(Name = "Custom36")]
        public string Custom36 { get; set; }
        [DataMember(Name = "Custom37")]
        public string Custom37 { get; set; }
        [DataMember(Name = "Custom38")]
        public string Custom38 { get; set; }
        [DataMember(Name = "Custom39")]
        public string Custom39 { get; set; }
        [DataMember(Name = "Custom40")]
        public string Custom40 { get; set; }
        [DataMember(Name = "Custom41")]
        public string Custom41 { get; set; }
        [DataMember(Name = "Custom42")]
        public string Custom42 { get; set; }
        [DataMember(Name = "Custom43")]
        public string Custom43 { get; set; }
        [DataMember(Name = "Custom44")]
        public string Custom44 { get; set; }
        [DataMember(Name = "Custom45")]
        public string Custom45 { get; set; }
        [DataMember(Name = "Custom46")]
        public string Custom46 { get; set; }
        [DataMember(Name = "Custom47")]
        public string Custom47 { get; set; }
        [DataMember(Name = "Custom48")]
        public string Custom48 { get; set; }
        [DataMember(Name = "Custom49")]
        public string Custom49 { get; set; }
        [DataMember(Name = "Custom50")]
        public string Custom50 { get; set; }
        [DataMember(Name = "Custom51")]
        public string Custom51 { get; set; }
        [DataMember(Name = "Custom52")]
        public string Custom52 { get; set; }
        [DataMember(Name = "Custom53")]
        public string Custom53 { get; set; }
        [DataMember(Name = "Custom54")]
        public string Custom54 { get; set; }
        [DataMember(Name = "Custom55")]
        public string Custom55 { get; set; }
        [DataMember(Name = "Custom56")]
        public string Custom56 { get; set; }
        [DataMember(Name = "Custom57")]
        public string Custom57 { get; set; }
        [DataMember(Name = "Custom58")]
        public string Custom58 { get; set; }
        [DataMember(Name = "Custom59")]
        public string Custom59 { get; set; }
        [DataMember(Name = "Custom60")]
        public string Custom60 { get; set; }
        [DataMember(Name = "Custom61")]
        public string Custom61 { get; set; }
        [DataMember(Name = "Custom62")]
        public string Custom62 { get; set; }
        [DataMember(Name = "Custom63")]
        public string Custom63 { get; set; }
        [DataMember(Name = "Custom64")]
        public string Custom64 { get; set; }
        [DataMember(Name = "Custom65")]
        public string Custom65 { get; set; }
        [DataMember(Name = "Custom66")]
        public string Custom66 { get; set; }
        [DataMember(Name = "Custom67")]
        public string Custom67 { get; set; }
        [DataMember(Name = "Custom68")]
        public string Custom68 { get; set; }
        [DataMember(Name = "Custom69")]
        public string Custom69 { get; set; }
        [DataMember(Name = "Custom70")]
        public string Custom70 { get; set; }
        [DataMember(Name = "Custom71")]
        public string Custom71 { get; set; }
        [DataMember(Name = "Custom72")]
        public string Custom72 { get; set; }
        [DataMember(Name = "Custom73")]
        public string Custom73 { get; set; }
        [DataMember(Name = "Custom74")]
        public string Custom74 { get; set; }
        [DataMember(Name = "Custom75")]
        public string Custom75 { get; set; }
        [DataMember(Name = "Custom76")]
        public string Custom76 { get; set; }
        [DataMember(Name = "Custom77")]
        public string Custom77 { get; set; }
        [DataMember(Name = "Custom78")]
        public string Custom78 { get; set; }
        [DataMember(Name = "Custom79")]
        public string Custom79 { get; set; }
        [DataMember(Name = "Custom80")]
        public string Custom80 { get; set; }
        [DataMember(Name = "Custom81")]
        public string Custom81 { get; set; }
        [DataMember(Name = "Custom82")]
        public string Custom82 { get; set; }
        [DataMember(Name = "Custom83")]
        public string Custom83 { get; set; }
        [DataMember(Name = "Custom84")]
        public string Custom84 { get; set; }
        [DataMember(Name = "Custom85")]
        public string Custom85 { get; set; }
        [DataMember(Name = "Custom86")]
        public string Custom86 { get; set; }
        [DataMember(Name = "Custom87")]
        public string Custom87 { get; set; }
        [DataMember(Name = "Custom88")]
        public string Custom88 { get; set; }
        [DataMember(Name = "Custom89")]
        public string Custom89 { get; set; }
        /// <summary>
        /// Custom90 is the last numbered slot. Code that builds slot names from a number must stay
        /// within 1 to 90.
        /// </summary>
        [DataMember(Name = "Custom90")]
        public string Custom90 { get; set; }
        /// <summary>
        /// LinkedItems maps string keys to int values and is null unless assigned. As JSON it
        /// becomes an object with one member per key. Setting an existing key through the indexer
        /// replaces its value, while Add with a repeated key throws.
        /// </summary>
        [DataMember(Name = "LinkedItems")]
        public Dictionary<string, int> LinkedItems { get; set; }
        /// <summary>
        /// LinkedItemId is a single nullable int beside LinkedItems; nothing here requires it to
        /// match a value in the dictionary.
        /// </summary>
        [DataMember(Name = "LinkedItemId")]
        public int? LinkedItemId { get; set; }
    }
}
