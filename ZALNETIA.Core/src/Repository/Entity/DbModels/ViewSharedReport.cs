/*
 * Maps rows of dbo.View_SharedReports through ServiceStack OrmLite: each row is a report view
 * shared under a Guid token, with the CrViewId it points to, creator, access count, last access
 * time and active flag. The creator name, report name, report source and DeptId carry
 * NotUpdatableField, which sets them apart from the share's own columns.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SharedReports")]
    public class ViewSharedReport : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public Guid Token { get; set; }
        
        [Required]
        public int CrViewId { get; set; }
        
        public int? CreatedBy { get; set; }
        
        /// <summary>
        /// Compute makes OrmLite read DateCreated from the view but leave it out of the INSERT and
        /// UPDATE statements it builds.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        
        public DateTime? LastAccess { get; set; }
        
        [Required]
        public int AccessCount { get; set; }
        
        [Required]
        public bool IsActive { get; set; }
        
        [NotUpdatableField]
        public string CreatedByName { get; set; }
        
        [NotUpdatableField]
        public string RptName { get; set; }
        
        [NotUpdatableField]
        public string RptSource { get; set; }
        
        [NotUpdatableField]
        public int? DeptId { get; set; }
    }
}
