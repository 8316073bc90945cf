/*
 * Maps rows of dbo.View_ScheduledEvents into objects through OrmLite, surfacing ScheduledEventId
 * as Id. Besides the task columns (type, title, dates, progress, hours, cost, people, codes and
 * grouping), the view supplies display names, counts of files, notes, events and tasks, escalation
 * state and ninety Custom string columns. Only six properties lack NotUpdatableField: TaskId, the
 * audit fields UpdateUserId, DateCreated and DateUpdated, and the unattributed EntityCode and
 * FKId. The class also implements ICustomSpecificEntity. Its CustomValues array is kept out of
 * column mapping by Ignore.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_ScheduledEvents")]
    public class ViewScheduledEvent : IHasId<Int32>, ZALNETIA.Common.Contracts.IIdentifiableEntity<Int32>, ZALNETIA.Core.Repository.Entity.Interfaces.IDbEntity, ZALNETIA.Core.Repository.Entity.Interfaces.ICustomSpecificEntity
    {
        /// <summary>
        /// The key has no AutoIncrement, so an inserted object must already carry its Id. On read,
        /// OrmLite fills it from the ScheduledEventId column named in Alias.
        /// </summary>
        [Alias("ScheduledEventId"), PrimaryKey]
        [Attributes.NotUpdatableField]
        public Int32 Id { get; set; }

        /// <summary>
        /// TaskId is the only Required column without NotUpdatableField, while the task fields read
        /// with it (type, title, dates and the rest) are all flagged.
        /// </summary>
        [Required]
        public Int32 TaskId { get; set; }

        /// <summary>
        /// ProjId pairs NotUpdatableField with DoNotCopyToRecordset, a combination shared in this
        /// class only by ImportId.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String TaskTypeCode { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String Title { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? MLSId { get; set; }

        /// <summary>
        /// DateBegin, DateEnd and DateDue are nullable, so any of them can be missing and code that
        /// orders or filters by date must handle null.
        /// </summary>
        [Attributes.NotUpdatableField]
        public DateTime? DateBegin { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? DateEnd { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// PctComplete is a nullable Byte, so any value the view returns must fit 0 to 255. The
        /// type alone does not cap it at 100.
        /// </summary>
        [Attributes.NotUpdatableField]
        public Byte? PctComplete { get; set; }

        /// <summary>
        /// Hours and costs use nullable Decimal, which keeps fractional amounts exact rather than
        /// passing them through floating point.
        /// </summary>
        [Attributes.NotUpdatableField]
        public Decimal? EstHrs { get; set; }

        [Attributes.NotUpdatableField]
        public Decimal? ActualHrs { get; set; }

        [Attributes.NotUpdatableField]
        public Decimal? EstCost { get; set; }

        [Attributes.NotUpdatableField]
        public Decimal? ActualCost { get; set; }

        /// <summary>
        /// RequestedBy is free text, while the owner and assignee are user ids. Their display names
        /// arrive separately as OwnerName and AssignedToName further down.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String RequestedBy { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? OwnerUserId { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? AssigneeUserId { get; set; }

        /// <summary>
        /// Priority and status are held as code strings, and the class does no lookup or validation
        /// of their values.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String PriorityCode { get; set; }

        [Attributes.NotUpdatableField]
        public String StatusCode { get; set; }

        [Attributes.NotUpdatableField]
        public String Grouping { get; set; }

        [Attributes.NotUpdatableField]
        public String SubGrouping { get; set; }

        [Attributes.NotUpdatableField]
        public String Keywords { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? SortOrder { get; set; }

        /// <summary>
        /// OtherReminderEmails is a single string, so several addresses can only be held in
        /// whatever joined form the column stores.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String OtherReminderEmails { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? DateOtherReminder { get; set; }

        [Attributes.NotUpdatableField]
        public String Description { get; set; }

        /// <summary>
        /// Custom1 to Custom10 are the first ten of ninety string slots. Custom11 to Custom90
        /// follow after FKId, and every slot carries NotUpdatableField.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String Custom1 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom2 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom3 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom4 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom5 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom6 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom7 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom8 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom9 { get; set; }

        [Attributes.NotUpdatableField]
        public String Custom10 { get; set; }

        /// <summary>
        /// IsOnActivityRpt, like IsRecurring and IsMeeting below, is a String rather than a bool,
        /// so checks must compare against the text the view stores.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String IsOnActivityRpt { get; set; }

        /// <summary>
        /// UpdateUserId, DateCreated and DateUpdated are non-nullable and Required here, whereas
        /// the SCM views declare them nullable, so these properties cannot represent a missing
        /// value.
        /// </summary>
        [Attributes.DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// DateCreated is the only Compute column in this class, so OrmLite omits it from INSERT
        /// and UPDATE statements and only reads it back.
        /// </summary>
        [Compute]
        [Attributes.DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [Attributes.DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? OriginalId { get; set; }

        [Attributes.NotUpdatableField]
        [Attributes.DoNotCopyToRecordset]
        public Int32? ImportId { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? TaskUnits { get; set; }

        [Attributes.NotUpdatableField]
        public String TaskDuration { get; set; }

        [Attributes.NotUpdatableField]
        public String ShowTimeAs { get; set; }

        /// <summary>
        /// IsRecurring and IsMeeting sit beside FirstRecurTaskId and FirstMeetingTaskId, which are
        /// nullable Int32 and so may be absent on any row.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String IsRecurring { get; set; }

        [Attributes.NotUpdatableField]
        public String IsMeeting { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? FirstRecurTaskId { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? FirstMeetingTaskId { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? FolderId { get; set; }

        [Attributes.NotUpdatableField]
        public String OutlookId { get; set; }

        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are a second set of nullable dates, separate
        /// from DateBegin and DateEnd. The class does not check them against each other.
        /// </summary>
        [Attributes.NotUpdatableField]
        public DateTime? EstStart { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? EstFinish { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? ActStart { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? ActFinish { get; set; }

        [Attributes.NotUpdatableField]
        public Decimal? EstHrsRemaining { get; set; }

        /// <summary>
        /// ActHrs is distinct from ActualHrs above, and each is mapped from its own column with no
        /// link between the two.
        /// </summary>
        [Attributes.NotUpdatableField]
        public Decimal? ActHrs { get; set; }

        /// <summary>
        /// UserName, OwnerName, AssignedToName and EventType are display text supplied by the view,
        /// and like the surrounding columns they carry NotUpdatableField.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String UserName { get; set; }

        [Attributes.NotUpdatableField]
        public String OwnerName { get; set; }

        [Attributes.NotUpdatableField]
        public String AssignedToName { get; set; }

        [Attributes.NotUpdatableField]
        public String EventType { get; set; }

        [Attributes.NotUpdatableField]
        public String NotesDescription { get; set; }

        /// <summary>
        /// The counts for files, notes, events and tasks are nullable Int32, so a NULL count in the
        /// view maps to null rather than zero.
        /// </summary>
        [Attributes.NotUpdatableField]
        public Int32? NbrFiles { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? NbrNotes { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? NbrEvents { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? NbrTasks { get; set; }

        [Attributes.NotUpdatableField]
        public String FolderName { get; set; }

        /// <summary>
        /// Unlike the other counts, NbrEscalations is a Required non-nullable Int32, so it always
        /// holds a number, zero included.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Required]
        public Int32 NbrEscalations { get; set; }

        [Attributes.NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }

        [Attributes.NotUpdatableField]
        public Int32? LastEscalationRuleId { get; set; }

        /// <summary>
        /// LastEscalationRule is Required and non-optional, while LastEscalationRuleId and
        /// DateLastEscalated beside it are nullable.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Required]
        public String LastEscalationRule { get; set; }
        /// <summary>
        /// EntityCode and FKId have no Alias, Required or custom flags, so OrmLite maps them by
        /// property name. FKId is nullable here but Required on ViewSCMLinkedDatum.
        /// </summary>
        public String EntityCode { get; set; }
        public Int32? FKId { get; set; }
        /// <summary>
        /// Custom11 to Custom90 continue the run started at Custom1, each a string column flagged
        /// NotUpdatableField.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String Custom11 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom12 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom13 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom14 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom15 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom16 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom17 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom18 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom19 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom20 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom21 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom22 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom23 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom24 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom25 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom26 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom27 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom28 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom29 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom30 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom31 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom32 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom33 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom34 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom35 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom36 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom37 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom38 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom39 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom40 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom41 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom42 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom43 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom44 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom45 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom46 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom47 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom48 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom49 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom50 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom51 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom52 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom53 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom54 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom55 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom56 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom57 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom58 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom59 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom60 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom61 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom62 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom63 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom64 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom65 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom66 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom67 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom68 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom69 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom70 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom71 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom72 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom73 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom74 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom75 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom76 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom77 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom78 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom79 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom80 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom81 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom82 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom83 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom84 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom85 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom86 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom87 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom88 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom89 { get; set; }
        [Attributes.NotUpdatableField]
        public String Custom90 { get; set; }
        /// <summary>
        /// Ignore removes CustomValues from OrmLite's column mapping, so loading a row leaves it
        /// null. Nothing in this class fills it from the Custom properties.
        /// </summary>
        [Attributes.NotUpdatableField]
        [Ignore]
        public String[] CustomValues { get; set; }
    }
}
