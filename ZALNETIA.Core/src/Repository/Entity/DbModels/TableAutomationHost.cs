/*
 * Maps one row of dbo.AutomationHosts for ServiceStack OrmLite: a required HostName with an
 * optional description, a department, and the creating and updating users.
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
    [Alias("AutomationHosts")]
    public class TableAutomationHost : IDbEntity, IIdentifiableEntity<int>
    {
       
        /// <summary>
        /// Stored in column AutomationHostId and assigned by AutoIncrement. TableAutomationRun and
        /// TableAutomationTestItem each hold an int of that name.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AutomationHostId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public string HostName { get; set; }
        
        public string Description { get; set; }
        
        [Required]
        public int DeptId { get; set; }
        
        [Required]
        public int CreateUserId { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        /// <summary>
        /// DateUpdated is not computed, so the caller must set it on each write. DateCreated below
        /// is computed and comes only from a read.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
    }
}
