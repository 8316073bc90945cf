/*
 * Maps rows of the dbo.View_ToDoLists view for ServiceStack OrmLite, and every property is marked
 * NotUpdatableField. Next to task data such as dates, hours, costs and user ids, it exposes ninety
 * numbered string columns, Custom1 to Custom90, and an extra CustomValues array that OrmLite does
 * not map. The class implements ICustomSpecificEntity as well as IDbEntity. Nullable C# types
 * follow the view's nullable columns, so absent values read as null rather than zero or a default
 * date.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_ToDoLists")]
    public class ViewToDoList : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// TaskId is a plain required int. No PrimaryKey or AutoIncrement attribute marks it, and
        /// the class does not implement IHasId the way ViewTraceabilityLink does.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int TaskId { get; set; }
        /// <summary>
        /// ProjId is one of five properties also marked DoNotCopyToRecordset. The others are
        /// UpdateUserId, DateCreated, DateUpdated and ImportId.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [NotUpdatableField]
        [Required]
        public string TaskTypeCode { get; set; }
        [NotUpdatableField]
        [Required]
        public string Title { get; set; }
        [NotUpdatableField]
        public int? MLSId { get; set; }
        /// <summary>
        /// Each of these three DateTime? columns can be null on its own. Nothing in the model
        /// orders DateBegin, DateEnd and DateDue or ties them together.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateBegin { get; set; }
        [NotUpdatableField]
        public DateTime? DateEnd { get; set; }
        [NotUpdatableField]
        public DateTime? DateDue { get; set; }
        /// <summary>
        /// byte? gives PctComplete a C# range of 0 to 255 plus null. No attribute here narrows that
        /// range further.
        /// </summary>
        [NotUpdatableField]
        public byte? PctComplete { get; set; }
        /// <summary>
        /// Hours and costs use decimal?, so fractional values keep exact decimal digits. An unset
        /// estimate reads as null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrs { get; set; }
        [NotUpdatableField]
        public decimal? ActualHrs { get; set; }
        [NotUpdatableField]
        public decimal? EstCost { get; set; }
        [NotUpdatableField]
        public decimal? ActualCost { get; set; }
        [NotUpdatableField]
        public string RequestedBy { get; set; }
        /// <summary>
        /// Owner and assignee are separate nullable user ids. The display strings OwnerName and
        /// AssignedToName are separate columns further down, so setting an id here does not change
        /// them.
        /// </summary>
        [NotUpdatableField]
        public int? OwnerUserId { get; set; }
        [NotUpdatableField]
        public int? AssigneeUserId { get; set; }
        [NotUpdatableField]
        public string PriorityCode { get; set; }
        [NotUpdatableField]
        public string StatusCode { get; set; }
        [NotUpdatableField]
        public string Grouping { get; set; }
        [NotUpdatableField]
        public string SubGrouping { get; set; }
        [NotUpdatableField]
        public string Keywords { get; set; }
        [NotUpdatableField]
        public int? SortOrder { get; set; }
        [NotUpdatableField]
        public string OtherReminderEmails { get; set; }
        [NotUpdatableField]
        public DateTime? DateOtherReminder { get; set; }
        [NotUpdatableField]
        public string Description { get; set; }
        /// <summary>
        /// Custom1 through Custom10 are declared here, and Custom11 through Custom90 come after
        /// NotesDescription. The numbered series is therefore split across two places, and code
        /// that walks the columns by name must cover both ranges.
        /// </summary>
        [NotUpdatableField]
        public string Custom1 { get; set; }
        [NotUpdatableField]
        public string Custom2 { get; set; }
        [NotUpdatableField]
        public string Custom3 { get; set; }
        [NotUpdatableField]
        public string Custom4 { get; set; }
        [NotUpdatableField]
        public string Custom5 { get; set; }
        [NotUpdatableField]
        public string Custom6 { get; set; }
        [NotUpdatableField]
        public string Custom7 { get; set; }
        [NotUpdatableField]
        public string Custom8 { get; set; }
        [NotUpdatableField]
        public string Custom9 { get; set; }
        [NotUpdatableField]
        public string Custom10 { get; set; }
        /// <summary>
        /// IsOnActivityRpt, like IsRecurring and IsMeeting below, is a string rather than a bool.
        /// Callers must compare it against the view's text values.
        /// </summary>
        [NotUpdatableField]
        public string IsOnActivityRpt { get; set; }
        /// <summary>
        /// UpdateUserId is non-nullable, so every row read must carry a user id value from the
        /// view.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of INSERT and UPDATE statements while still
        /// reading it on select. DateUpdated below has no such attribute.
        /// </summary>
        [Compute]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        [NotUpdatableField]
        public int? OriginalId { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        /// <summary>
        /// TaskUnits is a nullable count while TaskDuration is free text. The model keeps the two
        /// independent and does not convert one into the other.
        /// </summary>
        [NotUpdatableField]
        public int? TaskUnits { get; set; }
        [NotUpdatableField]
        public string TaskDuration { get; set; }
        [NotUpdatableField]
        public string ShowTimeAs { get; set; }
        [NotUpdatableField]
        public string IsRecurring { get; set; }
        [NotUpdatableField]
        public string IsMeeting { get; set; }
        /// <summary>
        /// FirstRecurTaskId and FirstMeetingTaskId are plain nullable ints. No foreign-key
        /// attribute links them to TaskId, so OrmLite treats them as ordinary columns.
        /// </summary>
        [NotUpdatableField]
        public int? FirstRecurTaskId { get; set; }
        [NotUpdatableField]
        public int? FirstMeetingTaskId { get; set; }
        [NotUpdatableField]
        public int? FolderId { get; set; }
        [NotUpdatableField]
        public string OutlookId { get; set; }
        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish form a second set of nullable dates,
        /// separate from DateBegin, DateEnd and DateDue above. The model stores both sets without
        /// relating them.
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstStart { get; set; }
        [NotUpdatableField]
        public DateTime? EstFinish { get; set; }
        [NotUpdatableField]
        public DateTime? ActStart { get; set; }
        [NotUpdatableField]
        public DateTime? ActFinish { get; set; }
        /// <summary>
        /// EstHrsRemaining and ActHrs sit alongside the earlier EstHrs and ActualHrs. Because the
        /// names differ, code that reads hours must pick the intended pair explicitly.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }
        [NotUpdatableField]
        public decimal? ActHrs { get; set; }
        /// <summary>
        /// UserName, OwnerName and AssignedToName are text columns read from the view, not derived
        /// in C#. They change only when the row is read again.
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }
        [NotUpdatableField]
        public string OwnerName { get; set; }
        [NotUpdatableField]
        public string AssignedToName { get; set; }
        [NotUpdatableField]
        public string NotesDescription { get; set; }
        /// <summary>
        /// Custom11 onward continue the numbering from Custom10. Each one is a nullable string read
        /// straight from its view column, with no length limit declared in the model.
        /// </summary>
        [NotUpdatableField]
        public string Custom11 { get; set; }
        [NotUpdatableField]
        public string Custom12 { get; set; }
        [NotUpdatableField]
        public string Custom13 { get; set; }
        [NotUpdatableField]
        public string Custom14 { get; set; }
        [NotUpdatableField]
        public string Custom15 { get; set; }
        [NotUpdatableField]
        public string Custom16 { get; set; }
        [NotUpdatableField]
        public string Custom17 { get; set; }
        [NotUpdatableField]
        public string Custom18 { get; set; }
        [NotUpdatableField]
        public string Custom19 { get; set; }
        [NotUpdatableField]
        public string Custom20 { get; set; }
        [NotUpdatableField]
        public string Custom21 { get; set; }
        [NotUpdatableField]
        public string Custom22 { get; set; }
        [NotUpdatableField]
        public string Custom23 { get; set; }
        [NotUpdatableField]
        public string Custom24 { get; set; }
        [NotUpdatableField]
        public string Custom25 { get; set; }
        [NotUpdatableField]
        public string Custom26 { get; set; }
        [NotUpdatableField]
        public string Custom27 { get; set; }
        [NotUpdatableField]
        public string Custom28 { get; set; }
        [NotUpdatableField]
        public string Custom29 { get; set; }
        [NotUpdatableField]
        public string Custom30 { get; set; }
        [NotUpdatableField]
        public string Custom31 { get; set; }
        [NotUpdatableField]
        public string Custom32 { get; set; }
        [NotUpdatableField]
        public string Custom33 { get; set; }
        [NotUpdatableField]
        public string Custom34 { get; set; }
        [NotUpdatableField]
        public string Custom35 { get; set; }
        [NotUpdatableField]
        public string Custom36 { get; set; }
        [NotUpdatableField]
        public string Custom37 { get; set; }
        [NotUpdatableField]
        public string Custom38 { get; set; }
        [NotUpdatableField]
        public string Custom39 { get; set; }
        [NotUpdatableField]
        public string Custom40 { get; set; }
        [NotUpdatableField]
        public string Custom41 { get; set; }
        [NotUpdatableField]
        public string Custom42 { get; set; }
        [NotUpdatableField]
        public string Custom43 { get; set; }
        [NotUpdatableField]
        public string Custom44 { get; set; }
        [NotUpdatableField]
        public string Custom45 { get; set; }
        [NotUpdatableField]
        public string Custom46 { get; set; }
        [NotUpdatableField]
        public string Custom47 { get; set; }
        [NotUpdatableField]
        public string Custom48 { get; set; }
        [NotUpdatableField]
        public string Custom49 { get; set; }
        [NotUpdatableField]
        public string Custom50 { get; set; }
        [NotUpdatableField]
        public string Custom51 { get; set; }
        [NotUpdatableField]
        public string Custom52 { get; set; }
        [NotUpdatableField]
        public string Custom53 { get; set; }
        [NotUpdatableField]
        public string Custom54 { get; set; }
        [NotUpdatableField]
        public string Custom55 { get; set; }
        [NotUpdatableField]
        public string Custom56 { get; set; }
        [NotUpdatableField]
        public string Custom57 { get; set; }
        [NotUpdatableField]
        public string Custom58 { get; set; }
        [NotUpdatableField]
        public string Custom59 { get; set; }
        [NotUpdatableField]
        public string Custom60 { get; set; }
        [NotUpdatableField]
        public string Custom61 { get; set; }
        [NotUpdatableField]
        public string Custom62 { get; set; }
        [NotUpdatableField]
        public string Custom63 { get; set; }
        [NotUpdatableField]
        public string Custom64 { get; set; }
        [NotUpdatableField]
        public string Custom65 { get; set; }
        [NotUpdatableField]
        public string Custom66 { get; set; }
        [NotUpdatableField]
        public string Custom67 { get; set; }
        [NotUpdatableField]
        public string Custom68 { get; set; }
        [NotUpdatableField]
        public string Custom69 { get; set; }
        [NotUpdatableField]
        public string Custom70 { get; set; }
        [NotUpdatableField]
        public string Custom71 { get; set; }
        [NotUpdatableField]
        public string Custom72 { get; set; }
        [NotUpdatableField]
        public string Custom73 { get; set; }
        [NotUpdatableField]
        public string Custom74 { get; set; }
        [NotUpdatableField]
        public string Custom75 { get; set; }
        [NotUpdatableField]
        public string Custom76 { get; set; }
        [NotUpdatableField]
        public string Custom77 { get; set; }
        [NotUpdatableField]
        public string Custom78 { get; set; }
        [NotUpdatableField]
        public string Custom79 { get; set; }
        [NotUpdatableField]
        public string Custom80 { get; set; }
        [NotUpdatableField]
        public string Custom81 { get; set; }
        [NotUpdatableField]
        public string Custom82 { get; set; }
        [NotUpdatableField]
        public string Custom83 { get; set; }
        [NotUpdatableField]
        public string Custom84 { get; set; }
        [NotUpdatableField]
        public string Custom85 { get; set; }
        [NotUpdatableField]
        public string Custom86 { get; set; }
        [NotUpdatableField]
        public string Custom87 { get; set; }
        [NotUpdatableField]
        public string Custom88 { get; set; }
        [NotUpdatableField]
        public string Custom89 { get; set; }
        /// <summary>
        /// Custom90 closes the numbered series. There is no Custom0 or Custom91, so the named
        /// columns number exactly 90.
        /// </summary>
        [NotUpdatableField]
        public string Custom90 { get; set; }
        /// <summary>
        /// Ignore makes OrmLite skip this property when building SQL and reading rows, so it is
        /// never filled from the view. As a reference type it stays null until code outside this
        /// class assigns it.
        /// </summary>
        [NotUpdatableField]
        [Ignore]
        public string[] CustomValues { get; set; }
    }
}
