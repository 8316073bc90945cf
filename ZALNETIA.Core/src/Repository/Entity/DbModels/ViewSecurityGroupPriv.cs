/*
 * Maps rows of dbo.View_SecurityGroupPrivs, surfacing SecurityGroupPrivId as Id. Each row pairs a
 * security group with an entity code and four Can columns. The group's AppCode, DeptId and
 * GroupName and the EntityCodeDescr text are flagged NotUpdatableField, while SecurityGroupId,
 * EntityCode and the Can columns are not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo"), Alias("View_SecurityGroupPrivs")]
    public class ViewSecurityGroupPriv : IHasId<Int32>, ZALNETIA.Common.Contracts.IIdentifiableEntity<Int32>, ZALNETIA.Core.Repository.Entity.Interfaces.IDbEntity
    {
        [Alias("SecurityGroupPrivId"), PrimaryKey]
        [Attributes.NotUpdatableField]
        [Required]
        public Int32 Id { get; set; }

        [Required]
        public Int32 SecurityGroupId { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String AppCode { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public Int32 DeptId { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String GroupName { get; set; }

        [Required]
        public String EntityCode { get; set; }

        [Attributes.NotUpdatableField]
        [Required]
        public String EntityCodeDescr { get; set; }

        /// <summary>
        /// CanRead, CanAdd, CanUpdate and CanDelete are Required strings, not bools, so checks must
        /// compare the stored text. The class itself applies no permission rule.
        /// </summary>
        [Required]
        public String CanRead { get; set; }

        [Required]
        public String CanAdd { get; set; }

        [Required]
        public String CanUpdate { get; set; }

        [Required]
        public String CanDelete { get; set; }

        /// <summary>
        /// As a Compute column, DateCreated is left out of OrmLite inserts and updates. It and the
        /// other two audit fields are non-nullable and Required in this view.
        /// </summary>
        [Compute]
        [Attributes.DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [Attributes.DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [Attributes.DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// IsNonStandard and Description2 are the only strings here without Required, and both are
        /// flagged NotUpdatableField.
        /// </summary>
        [Attributes.NotUpdatableField]
        public String IsNonStandard { get; set; }
        [Attributes.NotUpdatableField]
        public String Description2 { get; set; }
    }
}
