/*
 * Maps rows of the dbo.View_TasksToDoLists view to objects through ServiceStack OrmLite. Every
 * property carries NotUpdatableField. Unlike the other view models here, the class implements
 * ICustomSpecificEntity instead of IHasId<int> and declares neither an Id property nor a
 * PrimaryKey. Most value columns are nullable, so an absent value reads as null rather than a
 * default. Five properties are flagged DoNotCopyToRecordset: ProjId, UpdateUserId, DateCreated,
 * DateUpdated and ImportId. Custom1 to Custom90 are each their own string property, and
 * CustomValues is an unmapped array beside them.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    /// <summary>
    /// The schema and alias make OrmLite select from dbo.View_TasksToDoLists, so the class name
    /// never appears in the SQL.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TasksToDoLists")]
    public class ViewTasksToDoList: IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// TaskId is a required int without a PrimaryKey attribute, so to OrmLite it is an ordinary
        /// column. Code that needs one row must filter on it explicitly, for example Where(x =&gt;
        /// x.TaskId == 42).
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int TaskId { get; set; }

        /// <summary>
        /// ProjId is required and shares the DoNotCopyToRecordset flag with the audit columns and
        /// ImportId below.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        
        /// <summary>
        /// Type, priority and status are held as code strings, not enums, so the model does not
        /// check their values.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string TaskTypeCode { get; set; }
        
        [NotUpdatableField]
        [Required]
        public string Title { get; set; }
        
        [NotUpdatableField]
        public int? MLSId { get; set; }
        
        /// <summary>
        /// The three dates are DateTime?, so a task may lack any of them. The model keeps no order
        /// between them: a DateEnd earlier than DateBegin reads back unchanged.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateBegin { get; set; }
        
        [NotUpdatableField]
        public DateTime? DateEnd { get; set; }
        
        [NotUpdatableField]
        public DateTime? DateDue { get; set; }
        
        /// <summary>
        /// PctComplete is a byte?, so it holds null or 0 to 255. The type alone does not cap it at
        /// 100.
        /// </summary>
        [NotUpdatableField]
        public byte? PctComplete { get; set; }
        
        /// <summary>
        /// Hours and costs are decimal?, so fractional values such as 1.5 hours keep their exact
        /// digits.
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
        /// Both user ids are nullable. The view also returns OwnerName and AssignedToName as
        /// separate string columns further down.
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
        
        /// <summary>
        /// SortOrder is nullable, so sorting on it must place null rows somewhere explicitly.
        /// </summary>
        [NotUpdatableField]
        public int? SortOrder { get; set; }
        
        /// <summary>
        /// Reminder addresses come back as one string. The model does not split or check them.
        /// </summary>
        [NotUpdatableField]
        public string OtherReminderEmails { get; set; }
        
        [NotUpdatableField]
        public DateTime? DateOtherReminder { get; set; }
        
        [NotUpdatableField]
        public string Description { get; set; }
        
        /// <summary>
        /// OrmLite matches columns by name, so the split of Custom1 to Custom10 here from Custom11
        /// onward below only changes column order in the generated SELECT, not which column each
        /// property reads.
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
        /// IsOnActivityRpt is a string, like the other Is columns in this class, not a bool.
        /// </summary>
        [NotUpdatableField]
        public string IsOnActivityRpt { get; set; }

        /// <summary>
        /// UpdateUserId is required and excluded by DoNotCopyToRecordset along with the two
        /// timestamps below.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Compute makes OrmLite read DateCreated but leave it out of INSERT and UPDATE statements,
        /// so its value always comes from the database.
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
        
        /// <summary>
        /// OriginalId and ImportId are nullable ints. Only ImportId also carries
        /// DoNotCopyToRecordset.
        /// </summary>
        [NotUpdatableField]
        public int? OriginalId { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        
        /// <summary>
        /// TaskDuration is kept as a raw string. Nothing here parses it or relates it to TaskUnits.
        /// </summary>
        [NotUpdatableField]
        public int? TaskUnits { get; set; }
        
        [NotUpdatableField]
        public string TaskDuration { get; set; }
        
        [NotUpdatableField]
        public string ShowTimeAs { get; set; }
        
        /// <summary>
        /// IsRecurring and IsMeeting are strings. FirstRecurTaskId and FirstMeetingTaskId are
        /// nullable, so a task without either reads back null.
        /// </summary>
        [NotUpdatableField]
        public string IsRecurring { get; set; }
        
        [NotUpdatableField]
        public string IsMeeting { get; set; }
        
        [NotUpdatableField]
        public int? FirstRecurTaskId { get; set; }
        
        [NotUpdatableField]
        public int? FirstMeetingTaskId { get; set; }
        
        /// <summary>
        /// FolderId is nullable. FolderName below is a separate column that the model does not
        /// derive from it.
        /// </summary>
        [NotUpdatableField]
        public int? FolderId { get; set; }
        
        [NotUpdatableField]
        public string OutlookId { get; set; }
        
        /// <summary>
        /// Estimated and actual start and finish are separate columns from DateBegin, DateEnd and
        /// DateDue above. The model holds both sets and keeps no rule between them.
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
        /// ActHrs here and ActualHrs above are two distinct decimal? columns. The class does not
        /// copy one into the other.
        /// </summary>
        [NotUpdatableField]
        public decimal? EstHrsRemaining { get; set; }
        
        [NotUpdatableField]
        public decimal? ActHrs { get; set; }
        
        /// <summary>
        /// UserName, OwnerName and AssignedToName are plain strings read from the view beside the
        /// numeric ids.
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }
        
        [NotUpdatableField]
        public string OwnerName { get; set; }
        
        [NotUpdatableField]
        public string AssignedToName { get; set; }
        
        [NotUpdatableField]
        public string EventType { get; set; }
        
        [NotUpdatableField]
        public string NotesDescription { get; set; }
        
        /// <summary>
        /// The four Nbr counts are nullable, so null and 0 are different values here. Code that
        /// sums them must handle null explicitly.
        /// </summary>
        [NotUpdatableField]
        public int? NbrFiles { get; set; }
        
        [NotUpdatableField]
        public int? NbrNotes { get; set; }
        
        [NotUpdatableField]
        public int? NbrEvents { get; set; }
        
        [NotUpdatableField]
        public int? NbrTasks { get; set; }
        
        [NotUpdatableField]
        public string FolderName { get; set; }
        
        /// <summary>
        /// NbrEscalations is a required non-nullable int, unlike the Nbr counts above, so it always
        /// reads as a number.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int NbrEscalations { get; set; }
        
        /// <summary>
        /// DateLastEscalated and LastEscalationRuleId are nullable, so a task that has none reads
        /// null for both.
        /// </summary>
        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }
        
        [NotUpdatableField]
        public int? LastEscalationRuleId { get; set; }
        
        [NotUpdatableField]
        [Required]
        public string LastEscalationRule { get; set; }
        
        /// <summary>
        /// ScheduledEventId, EntityCode and FKId are independent nullable values. The model ties no
        /// rule between them.
        /// </summary>
        [NotUpdatableField]
        public int? ScheduledEventId { get; set; }
        
        [NotUpdatableField]
        public string EntityCode { get; set; }
        
        [NotUpdatableField]
        public int? FKId { get; set; }
        
        /// <summary>
        /// Custom11 to Custom90 continue the numbered string columns, giving 90 in all, each mapped
        /// by its own property name.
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
        
        [NotUpdatableField]
        public string Custom90 { get; set; }
        
        /// <summary>
        /// Ignore keeps OrmLite from selecting or writing CustomValues, so it stays null after a
        /// read. Nothing in this class fills it from Custom1 to Custom90, so code that wants an
        /// indexed array of those values must set it itself.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public string[] CustomValues { get; set; }
    }
}
