/*
 * Maps each row of the database object aliased dbo.View_TasksAppointments to one object through
 * ServiceStack OrmLite, with one property per column. The columns cover task identity and type,
 * dates, hours and cost, people, status codes, counts, escalation data and ninety custom text
 * columns. The class holds no logic, so all handling of a column is decided by the attributes on
 * it. Every property carries NotUpdatableField, and five of them also carry DoNotCopyToRecordset.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using ServiceStack;
    using ServiceStack.DataAnnotations;
    using ServiceStack.OrmLite;
    using ZALNETIA.Core.Repository.Entity;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using RequiredAttribute = System.ComponentModel.DataAnnotations.RequiredAttribute;

    /// <summary>
    /// OrmLite builds its SQL against dbo.View_TasksAppointments rather than a table named after
    /// the class, so renaming the class leaves the target unchanged but editing either attribute
    /// moves it. Properties carry no Alias, so each one maps to the column with its own name, and
    /// renaming a property changes the column OrmLite selects.
    /// </summary>
    [Schema("dbo")]
    [Alias("View_TasksAppointments")]
    public class ViewTasksAppointment
        : IDbEntity, ICustomSpecificEntity
    {
        /// <summary>
        /// [Required] binds to System.ComponentModel.DataAnnotations.RequiredAttribute through the
        /// using alias above, not to ServiceStack's attribute of the same name. Both namespaces are
        /// imported, so without the alias the bare name would be ambiguous and the file would not
        /// compile. As a non-nullable Int32, TaskId holds 0 on a new instance until a value is set
        /// or loaded.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public Int32 TaskId { get; set; }

        /// <summary>
        /// ProjId is one of the five properties marked DoNotCopyToRecordset, along with
        /// UpdateUserId, DateCreated, DateUpdated and ImportId. Keep the marker in step if that set
        /// of columns changes.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        /// <summary>
        /// When checked with the DataAnnotations validator, Required on a string rejects null and,
        /// because AllowEmptyStrings defaults to false, also rejects empty or whitespace-only text.
        /// For example, TaskTypeCode of "" or " " fails, while "A" passes. The same rule applies to
        /// Title and LastEscalationRule.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public String TaskTypeCode { get; set; }

        [NotUpdatableField]
        [Required]
        public String Title { get; set; }

        /// <summary>
        /// Nullable types let a NULL column arrive as null rather than being forced to 0, so code
        /// reading MLSId must distinguish "no value" from a real id.
        /// </summary>
        [NotUpdatableField]
        public Int32? MLSId { get; set; }

        [NotUpdatableField]
        public DateTime? DateBegin { get; set; }

        [NotUpdatableField]
        public DateTime? DateEnd { get; set; }

        [NotUpdatableField]
        public DateTime? DateDue { get; set; }

        /// <summary>
        /// A byte holds 0 to 255, so the type alone keeps PctComplete non-negative, but nothing in
        /// this class limits it to 100.
        /// </summary>
        [NotUpdatableField]
        public Byte? PctComplete { get; set; }

        /// <summary>
        /// The hour and cost columns are nullable decimals, and C# lifted operators return null if
        /// either side is null. For example, EstCost 500 minus ActualCost null yields null, not
        /// 500. Callers needing a number must coalesce first, as in (ActualCost ?? 0).
        /// </summary>
        [NotUpdatableField]
        public Decimal? EstHrs { get; set; }

        [NotUpdatableField]
        public Decimal? ActualHrs { get; set; }

        [NotUpdatableField]
        public Decimal? EstCost { get; set; }

        [NotUpdatableField]
        public Decimal? ActualCost { get; set; }

        [NotUpdatableField]
        public String RequestedBy { get; set; }

        /// <summary>
        /// OwnerUserId and AssigneeUserId are separate columns from OwnerName and AssignedToName
        /// further down. No code here keeps an id and its name in step, so setting one on an
        /// instance leaves the other as loaded.
        /// </summary>
        [NotUpdatableField]
        public Int32? OwnerUserId { get; set; }

        [NotUpdatableField]
        public Int32? AssigneeUserId { get; set; }

        [NotUpdatableField]
        public String PriorityCode { get; set; }

        [NotUpdatableField]
        public String StatusCode { get; set; }

        [NotUpdatableField]
        public String Grouping { get; set; }

        [NotUpdatableField]
        public String SubGrouping { get; set; }

        [NotUpdatableField]
        public String Keywords { get; set; }

        [NotUpdatableField]
        public Int32? SortOrder { get; set; }

        [NotUpdatableField]
        public String OtherReminderEmails { get; set; }

        [NotUpdatableField]
        public DateTime? DateOtherReminder { get; set; }

        [NotUpdatableField]
        public String Description { get; set; }

        /// <summary>
        /// The custom text columns are split: Custom1 to Custom10 sit here, and Custom11 to
        /// Custom90 follow after FKId. That makes ninety in all, each a separate nullable string
        /// column.
        /// </summary>
        [NotUpdatableField]
        public String Custom1 { get; set; }

        [NotUpdatableField]
        public String Custom2 { get; set; }

        [NotUpdatableField]
        public String Custom3 { get; set; }

        [NotUpdatableField]
        public String Custom4 { get; set; }

        [NotUpdatableField]
        public String Custom5 { get; set; }

        [NotUpdatableField]
        public String Custom6 { get; set; }

        [NotUpdatableField]
        public String Custom7 { get; set; }

        [NotUpdatableField]
        public String Custom8 { get; set; }

        [NotUpdatableField]
        public String Custom9 { get; set; }

        [NotUpdatableField]
        public String Custom10 { get; set; }

        /// <summary>
        /// IsOnActivityRpt, IsRecurring and IsMeeting are strings rather than bools, so the type
        /// puts no limit on their values. Comparisons must match the text the column actually
        /// holds.
        /// </summary>
        [NotUpdatableField]
        public String IsOnActivityRpt { get; set; }

        /// <summary>
        /// UpdateUserId is a required, non-nullable Int32, so it reads 0 on a new instance until it
        /// is set or loaded.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// OrmLite leaves [Compute] columns out of its INSERT and UPDATE statements but still reads
        /// them in SELECTs. Assigning DateCreated therefore has no effect on what OrmLite writes.
        /// As a non-nullable DateTime, it holds default(DateTime), which is DateTime.MinValue, on a
        /// new instance.
        /// </summary>
        [Compute]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// DateUpdated carries the same required and DoNotCopyToRecordset markers as DateCreated
        /// but has no [Compute]. Unlike DateCreated, it is not excluded from OrmLite's writes by
        /// that attribute.
        /// </summary>
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        /// <summary>
        /// OriginalId and ImportId are nullable, so a row with no source or import link maps to
        /// null rather than 0.
        /// </summary>
        [NotUpdatableField]
        public Int32? OriginalId { get; set; }

        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public Int32? ImportId { get; set; }

        [NotUpdatableField]
        public Int32? TaskUnits { get; set; }

        [NotUpdatableField]
        public String TaskDuration { get; set; }

        [NotUpdatableField]
        public String ShowTimeAs { get; set; }

        [NotUpdatableField]
        public String IsRecurring { get; set; }

        [NotUpdatableField]
        public String IsMeeting { get; set; }

        [NotUpdatableField]
        public Int32? FirstRecurTaskId { get; set; }

        [NotUpdatableField]
        public Int32? FirstMeetingTaskId { get; set; }

        [NotUpdatableField]
        public Int32? FolderId { get; set; }

        [NotUpdatableField]
        public String OutlookId { get; set; }

        /// <summary>
        /// EstStart, EstFinish, ActStart and ActFinish are columns separate from DateBegin, DateEnd
        /// and DateDue. No code here derives one set from the other.
        /// </summary>
        [NotUpdatableField]
        public DateTime? EstStart { get; set; }

        [NotUpdatableField]
        public DateTime? EstFinish { get; set; }

        [NotUpdatableField]
        public DateTime? ActStart { get; set; }

        [NotUpdatableField]
        public DateTime? ActFinish { get; set; }

        [NotUpdatableField]
        public Decimal? EstHrsRemaining { get; set; }

        [NotUpdatableField]
        public Decimal? ActHrs { get; set; }

        [NotUpdatableField]
        public String UserName { get; set; }

        [NotUpdatableField]
        public String OwnerName { get; set; }

        [NotUpdatableField]
        public String AssignedToName { get; set; }

        [NotUpdatableField]
        public String EventType { get; set; }

        [NotUpdatableField]
        public String NotesDescription { get; set; }

        /// <summary>
        /// NbrFiles, NbrNotes, NbrEvents and NbrTasks are nullable, so null and 0 are distinct
        /// results. Summing them needs coalescing; for example, 3 plus null is null.
        /// </summary>
        [NotUpdatableField]
        public Int32? NbrFiles { get; set; }

        [NotUpdatableField]
        public Int32? NbrNotes { get; set; }

        [NotUpdatableField]
        public Int32? NbrEvents { get; set; }

        [NotUpdatableField]
        public Int32? NbrTasks { get; set; }

        [NotUpdatableField]
        public String FolderName { get; set; }

        /// <summary>
        /// Unlike the other Nbr counts, NbrEscalations is a required non-nullable Int32, so it
        /// always holds a number and reads 0 on a new instance.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public Int32 NbrEscalations { get; set; }

        [NotUpdatableField]
        public DateTime? DateLastEscalated { get; set; }

        [NotUpdatableField]
        public Int32? LastEscalationRuleId { get; set; }

        /// <summary>
        /// LastEscalationRule is required even though LastEscalationRuleId above is nullable.
        /// Validation therefore rejects null or blank rule text on an instance whose
        /// LastEscalationRuleId is null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public String LastEscalationRule { get; set; }

        [NotUpdatableField]
        public Int32? ScheduledEventId { get; set; }

        [NotUpdatableField]
        public String EntityCode { get; set; }

        [NotUpdatableField]
        public Int32? FKId { get; set; }

        /// <summary>
        /// Custom11 starts the second run of custom columns, which continues through Custom90. Each
        /// is a plain nullable string mapped by its own name.
        /// </summary>
        [NotUpdatableField]
        public String Custom11 { get; set; }

        [NotUpdatableField]
        public String Custom12 { get; set; }

        [NotUpdatableField]
        public String Custom13 { get; set; }

        [NotUpdatableField]
        public String Custom14 { get; set; }

        [NotUpdatableField]
        public String Custom15 { get; set; }

        [NotUpdatableField]
        public String Custom16 { get; set; }

        [NotUpdatableField]
        public String Custom17 { get; set; }

        [NotUpdatableField]
        public String Custom18 { get; set; }

        [NotUpdatableField]
        public String Custom19 { get; set; }

        [NotUpdatableField]
        public String Custom20 { get; set; }

        [NotUpdatableField]
        public String Custom21 { get; set; }

        [NotUpdatableField]
        public String Custom22 { get; set; }

        [NotUpdatableField]
        public String Custom23 { get; set; }

        [NotUpdatableField]
        public String Custom24 { get; set; }

        [NotUpdatableField]
        public String Custom25 { get; set; }

        [NotUpdatableField]
        public String Custom26 { get; set; }

        [NotUpdatableField]
        public String Custom27 { get; set; }

        [NotUpdatableField]
        public String Custom28 { get; set; }

        [NotUpdatableField]
        public String Custom29 { get; set; }

        [NotUpdatableField]
        public String Custom30 { get; set; }

        [NotUpdatableField]
        public String Custom31 { get; set; }

        [NotUpdatableField]
        public String Custom32 { get; set; }

        [NotUpdatableField]
        public String Custom33 { get; set; }

        [NotUpdatableField]
        public String Custom34 { get; set; }

        [NotUpdatableField]
        public String Custom35 { get; set; }

        [NotUpdatableField]
        public String Custom36 { get; set; }

        [NotUpdatableField]
        public String Custom37 { get; set; }

        [NotUpdatableField]
        public String Custom38 { get; set; }

        [NotUpdatableField]
        public String Custom39 { get; set; }

        [NotUpdatableField]
        public String Custom40 { get; set; }

        [NotUpdatableField]
        public String Custom41 { get; set; }

        [NotUpdatableField]
        public String Custom42 { get; set; }

        [NotUpdatableField]
        public String Custom43 { get; set; }

        [NotUpdatableField]
        public String Custom44 { get; set; }

        [NotUpdatableField]
        public String Custom45 { get; set; }

        [NotUpdatableField]
        public String Custom46 { get; set; }

        [NotUpdatableField]
        public String Custom47 { get; set; }

        [NotUpdatableField]
        public String Custom48 { get; set; }

        [NotUpdatableField]
        public String Custom49 { get; set; }

        [NotUpdatableField]
        public String Custom50 { get; set; }

        [NotUpdatableField]
        public String Custom51 { get; set; }

        [NotUpdatableField]
        public String Custom52 { get; set; }

        [NotUpdatableField]
        public String Custom53 { get; set; }

        [NotUpdatableField]
        public String Custom54 { get; set; }

        [NotUpdatableField]
        public String Custom55 { get; set; }

        [NotUpdatableField]
        public String Custom56 { get; set; }

        [NotUpdatableField]
        public String Custom57 { get; set; }

        [NotUpdatableField]
        public String Custom58 { get; set; }

        [NotUpdatableField]
        public String Custom59 { get; set; }

        [NotUpdatableField]
        public String Custom60 { get; set; }

        [NotUpdatableField]
        public String Custom61 { get; set; }

        [NotUpdatableField]
        public String Custom62 { get; set; }

        [NotUpdatableField]
        public String Custom63 { get; set; }

        [NotUpdatableField]
        public String Custom64 { get; set; }

        [NotUpdatableField]
        public String Custom65 { get; set; }

        [NotUpdatableField]
        public String Custom66 { get; set; }

        [NotUpdatableField]
        public String Custom67 { get; set; }

        [NotUpdatableField]
        public String Custom68 { get; set; }

        [NotUpdatableField]
        public String Custom69 { get; set; }

        [NotUpdatableField]
        public String Custom70 { get; set; }

        [NotUpdatableField]
        public String Custom71 { get; set; }

        [NotUpdatableField]
        public String Custom72 { get; set; }

        [NotUpdatableField]
        public String Custom73 { get; set; }

        [NotUpdatableField]
        public String Custom74 { get; set; }

        [NotUpdatableField]
        public String Custom75 { get; set; }

        [NotUpdatableField]
        public String Custom76 { get; set; }

        [NotUpdatableField]
        public String Custom77 { get; set; }

        [NotUpdatableField]
        public String Custom78 { get; set; }

        [NotUpdatableField]
        public String Custom79 { get; set; }

        [NotUpdatableField]
        public String Custom80 { get; set; }

        [NotUpdatableField]
        public String Custom81 { get; set; }

        [NotUpdatableField]
        public String Custom82 { get; set; }

        [NotUpdatableField]
        public String Custom83 { get; set; }

        [NotUpdatableField]
        public String Custom84 { get; set; }

        [NotUpdatableField]
        public String Custom85 { get; set; }

        [NotUpdatableField]
        public String Custom86 { get; set; }

        [NotUpdatableField]
        public String Custom87 { get; set; }

        [NotUpdatableField]
        public String Custom88 { get; set; }

        [NotUpdatableField]
        public String Custom89 { get; set; }

        [NotUpdatableField]
        public String Custom90 { get; set; }

        /// <summary>
        /// [Ignore] makes OrmLite leave CustomValues out of every SELECT, INSERT and UPDATE, so no
        /// column feeds it. After a query it stays null unless the caller assigns it. Nothing in
        /// this class links its elements to the Custom1 to Custom90 properties, so changing one
        /// does not change the other.
        /// </summary>
        [Ignore]
        [NotUpdatableField]
        public String[] CustomValues { get; set; }
    }
}
