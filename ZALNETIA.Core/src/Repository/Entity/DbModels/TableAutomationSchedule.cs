/*
 * Maps one row of dbo.AutomationSchedules for ServiceStack OrmLite. Per AutomationTestItemId it
 * stores a begin date, an optional end date, a DaysRun value, TimeRun text and a status.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("AutomationSchedules")]
    public class TableAutomationSchedule : IDbEntity, IIdentifiableEntity<int>
    {
      
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AutomationScheduleId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public int AutomationTestItemId { get; set; }
        
        [Required]
        public DateTime DateBegin { get; set; }
        
        /// <summary>
        /// Nullable, so a schedule can be stored with no end date.
        /// </summary>
        public DateTime? DateEnd { get; set; }
        
        /// <summary>
        /// A nullable 16-bit value; nothing in this class interprets it.
        /// </summary>
        public short? DaysRun { get; set; }
        
        /// <summary>
        /// Text rather than a TimeSpan, so parsing and format are left to the code that reads it.
        /// </summary>
        [Required]
        public string TimeRun { get; set; }
        
        public string Status { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        
        [Required]
        public int CreateUserId { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// Computed: OrmLite skips it on write, and it is filled only by a read.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
    }
}
