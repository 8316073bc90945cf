/*
 * Maps one row of dbo.Tasks for OrmLite, keyed by the generated TaskId column. Apart from the
 * required ProjId, TaskTypeCode, Title and audit fields, the columns are nullable, so a field left
 * unset is written as NULL rather than as a default number or date. DateCreated and DateUpdated
 * are both [Compute] columns that OrmLite leaves out of the INSERT and UPDATE statements it
 * builds. In the task cost and template models, by contrast, DateUpdated is written by the caller.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("Tasks")]
    public class TableTask : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TaskId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        [Required]
        public string TaskTypeCode { get; set; }
        [Required]
        public string Title { get; set; }
        public int? MLSId { get; set; }
        /// <summary>
        /// The class has two sets of dates, DateBegin, DateEnd and DateDue here and EstStart,
        /// EstFinish, ActStart and ActFinish further down. It does not link or check the two sets
        /// against each other.
        /// </summary>
        public DateTime? DateBegin { get; set; }
        public DateTime? DateEnd { get; set; }
        public DateTime? DateDue { get; set; }
        /// <summary>
        /// Stored as a byte, so only whole values from 0 to 255 fit: 50 is stored as is, while 50.5
        /// or 300 cannot be assigned without a conversion.
        /// </summary>
        public byte? PctComplete { get; set; }
        /// <summary>
        /// EstHrs and ActualHrs sit beside EstHrsRemaining and ActHrs lower down, and the class
        /// keeps no rule between these fields.
        /// </summary>
        public decimal? EstHrs { get; set; }
        public decimal? ActualHrs { get; set; }
        public decimal? EstCost { get; set; }
        public decimal? ActualCost { get; set; }
        public string RequestedBy { get; set; }
        public int? OwnerUserId { get; set; }
        public int? AssigneeUserId { get; set; }
        public string PriorityCode { get; set; }
        public string StatusCode { get; set; }
        public string Grouping { get; set; }
        public string SubGrouping { get; set; }
        public string Keywords { get; set; }
        public int? SortOrder { get; set; }
        public string OtherReminderEmails { get; set; }
        public DateTime? DateOtherReminder { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Ten free-text custom columns, the same set that TableTestCase carries.
        /// </summary>
        public string Custom1 { get; set; }
        public string Custom2 { get; set; }
        public string Custom3 { get; set; }
        public string Custom4 { get; set; }
        public string Custom5 { get; set; }
        public string Custom6 { get; set; }
        public string Custom7 { get; set; }
        public string Custom8 { get; set; }
        public string Custom9 { get; set; }
        public string Custom10 { get; set; }
        public string IsOnActivityRpt { get; set; }
        /// <summary>
        /// Required and non-nullable, so a new instance holds 0 until the caller sets it.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        public int? OriginalId { get; set; }
        [DoNotCopyToRecordset]
        public int? ImportId { get; set; }
        public int? TaskUnits { get; set; }
        public string TaskDuration { get; set; }
        public string ShowTimeAs { get; set; }
        public string IsRecurring { get; set; }
        public string IsMeeting { get; set; }
        public int? FirstRecurTaskId { get; set; }
        public int? FirstMeetingTaskId { get; set; }
        public int? FolderId { get; set; }
        public string OutlookId { get; set; }
        public DateTime? EstStart { get; set; }
        public DateTime? EstFinish { get; set; }
        public DateTime? ActStart { get; set; }
        public DateTime? ActFinish { get; set; }
        public decimal? EstHrsRemaining { get; set; }
        public decimal? ActHrs { get; set; }
        public int? FormatVersion { get; set; }
    }
}
