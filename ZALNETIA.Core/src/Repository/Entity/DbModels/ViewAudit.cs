/*
 * Maps rows of the dbo.View_Audits view to objects for ServiceStack OrmLite, each keyed by a Guid.
 * Only Id and UserName carry NotUpdatableField.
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
    [global::ServiceStack.DataAnnotations.Alias("View_Audits")]
    public class ViewAudit : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
    {
        /// <summary>
        /// The property is named Id to meet ServiceStack's IHasId&lt;Guid&gt;. Alias maps it to the
        /// AuditId column, which PrimaryKey makes the key.
        /// </summary>
        [Alias("AuditId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public Guid Id { get; set; }

        [Required]
        public int FKId { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }

        [Required]
        public string Title { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of the INSERT and UPDATE statements it
        /// generates.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
