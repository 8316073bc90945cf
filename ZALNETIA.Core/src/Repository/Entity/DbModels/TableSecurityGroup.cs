/*
 * Maps dbo.SecurityGroups for OrmLite: a named group scoped by AppCode and DeptId, with a
 * description, required audit columns and a database-generated id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SecurityGroups")]
    public partial class TableSecurityGroup : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Id maps to the SecurityGroupId column, the same column name TableSecurityGroupPriv uses
        /// to refer to a group.
        /// </summary>
        [Alias("SecurityGroupId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// AppCode and DeptId are both required, so every group row has an app code and a
        /// department.
        /// </summary>
        [Required]
        public string AppCode { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        public string GroupName { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// DateCreated is Compute: OrmLite reads it but leaves it out of inserts and updates.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
    }
}
