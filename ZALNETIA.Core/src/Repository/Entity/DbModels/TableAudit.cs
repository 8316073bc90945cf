/*
 * Maps one row of dbo.Audits for ServiceStack OrmLite: a Title with old and new string values,
 * tied to a FKId and EntityCode within a ProjId.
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
    [Alias("Audits")]
    public class TableAudit : IDbEntity, IIdentifiableEntity<Guid>
    {
        /// <summary>
        /// This Guid key is marked Compute, so OrmLite leaves it out of inserts and the database
        /// must supply it. Its value is only known after the row is read back, unlike the
        /// caller-set Guid of TableAttachmentsHistory.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("AuditId")]
        [Compute]
        [NotUpdatableField]
        public Guid Id { get; set; }

        [Required]
        public int FKId { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }

        [Required]
        public string Title { get; set; }

        public string OldValue { get; set; }

        public string NewValue { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// Also computed, so it is filled only when the row is read.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        public int? FormatVersion { get; set; }
    }
}
