/*
 * Maps dbo.SecurityGroupPrivs for OrmLite. Each row pairs a SecurityGroupId with an EntityCode and
 * holds read, add, update and delete permissions, plus required audit columns.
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
    [Alias("SecurityGroupPrivs")]
    public partial class TableSecurityGroupPriv : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("SecurityGroupPrivId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        /// <summary>
        /// SecurityGroupId matches the column that TableSecurityGroup.Id maps to, but no
        /// foreign-key attribute enforces that here.
        /// </summary>
        [Required]
        public int SecurityGroupId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        /// <summary>
        /// The four Can* permissions are required strings, not bools, and this class does not limit
        /// their values.
        /// </summary>
        [Required]
        public string CanRead { get; set; }
        [Required]
        public string CanAdd { get; set; }
        [Required]
        public string CanUpdate { get; set; }
        [Required]
        public string CanDelete { get; set; }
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
