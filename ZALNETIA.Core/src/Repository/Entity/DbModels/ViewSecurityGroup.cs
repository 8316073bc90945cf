/*
 * Maps rows of the dbo.View_SecurityGroups view through ServiceStack OrmLite, one security group
 * per row with its application code, department, name and description, audit columns and counts of
 * linked notes, files and users. The three counts and UserName carry NotUpdatableField, and the
 * counts are nullable ints, so readers must allow null as well as zero.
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
    [Alias("View_SecurityGroups")]
    public class ViewSecurityGroup : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias maps this Id property onto the view's SecurityGroupId column, so code uses Id
        /// while the SQL OrmLite builds names SecurityGroupId.
        /// </summary>
        [Alias("SecurityGroupId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public int Id { get; set; }
        
        [Required]
        public string AppCode { get; set; }
        
        [Required]
        public int DeptId { get; set; }
        
        [Required]
        public string GroupName { get; set; }
        
        public string Description { get; set; }
        
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        [NotUpdatableField]
        public string UserName { get; set; }
        
        [NotUpdatableField]
        public int? NbrNotes { get; set; }
        
        [NotUpdatableField]
        public int? NbrFiles { get; set; }
        
        [NotUpdatableField]
        public int? NbrUsers { get; set; }
    }
}
