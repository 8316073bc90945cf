/*
 * Maps one row of dbo.AutomationRuns for ServiceStack OrmLite. A row holds a status, a test name,
 * pass and fail counts, a start and end time and a duration, along with host, project, file and
 * user ids.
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
    [Alias("AutomationRuns")]
    public class TableAutomationRun : IDbEntity, IIdentifiableEntity<int>
    {
        
      
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AutomationRunId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        /// <summary>
        /// Nullable here, while TableAutomationSchedule requires it, so a run row can be stored
        /// without a test item.
        /// </summary>
        public int? AutomationTestItemId { get; set; }
        
        [Required]
        public int AutomationHostId { get; set; }
        
        [Required]
        public string Status { get; set; }
        
        [Required]
        public string FullTestName { get; set; }
        
        /// <summary>
        /// These counts are nullable, so an unset count differs from zero. Nothing here checks
        /// NbrPassed plus NbrFailed against NbrTests.
        /// </summary>
        public int? NbrTests { get; set; }
        
        public int? NbrPassed { get; set; }
        
        public int? NbrFailed { get; set; }
        
        /// <summary>
        /// StartTime, EndTime and DurationInSecs are stored separately, and nothing in this class
        /// derives one from the others. For them to agree, a run from 10:00:00 to 10:02:30 carries
        /// 150.
        /// </summary>
        [Required]
        public DateTime StartTime { get; set; }
        
        [Required]
        public DateTime EndTime { get; set; }
        
        [Required]
        public int DurationInSecs { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        
        [Required]
        public int FileId { get; set; }
        
        [Required]
        public int CreateUserId { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
        /// <summary>
        /// Computed, so OrmLite leaves it out of inserts and updates.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        
        /// <summary>
        /// Optional here but required in TableAutomationTestItem.
        /// </summary>
        public string AutomationType { get; set; }
    }
}
