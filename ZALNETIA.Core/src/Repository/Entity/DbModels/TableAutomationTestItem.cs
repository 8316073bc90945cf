/*
 * Maps one row of dbo.AutomationTestItems for ServiceStack OrmLite: a named test with full path,
 * test type and automation type, under an AutomationHostId and a parent id within a project.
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
    [Alias("AutomationTestItems")]
    public class TableAutomationTestItem : IDbEntity, IIdentifiableEntity<int>
    {
    
      
        /// <summary>
        /// Stored in column AutomationTestItemId and assigned by AutoIncrement. TableAutomationRun
        /// holds it as nullable, and TableAutomationSchedule holds it as required.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AutomationTestItemId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public int AutomationHostId { get; set; }
        
        [Required]
        public string TestName { get; set; }
        
        [Required]
        public string FullPath { get; set; }
        
        [Required]
        public string TestType { get; set; }
        
        /// <summary>
        /// A non-nullable int, so every row holds some parent value. The class gives no special
        /// meaning to any one value.
        /// </summary>
        [Required]
        public int AutomationTestParentId { get; set; }
        
        public string Description { get; set; }
        
        [Required]
        public string AutomationType { get; set; }
        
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
        /// Computed, so OrmLite leaves it out of inserts and updates, while DateUpdated above must
        /// be set by the caller.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
       
    }
}
