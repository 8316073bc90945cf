/*
 * Maps one row of dbo.Attachments for ServiceStack OrmLite: a file name and zipped file name, a
 * title, and type and format codes. The row is keyed to other data by FKId together with
 * EntityCode, and Seq orders attachments.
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
    [Alias("Attachments")]
    public class TableAttachment : IDbEntity, IIdentifiableEntity<int>
    {
       
        /// <summary>
        /// The database assigns this identity, stored in column AttachmentId.
        /// TableAttachmentsDeleted uses the same column name without AutoIncrement.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AttachmentId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public int FKId { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [Required]
        public string AttachmentTypeCode { get; set; }

        [Required]
        public int Seq { get; set; }

        [Required]
        public string FileName { get; set; }

        [Required]
        public string FileNameZipped { get; set; }

        [Required]
        public string Title { get; set; }

        public string Comments { get; set; }

        [Required]
        public string FileFormatCode { get; set; }

        /// <summary>
        /// Both dates are nullable and computed, so OrmLite leaves them out of inserts and updates.
        /// They stay null on a new instance until a stored row is read.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }

        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }

        /// <summary>
        /// A string flag, not a bool, so comparisons must match the stored text.
        /// </summary>
        public string IsInternalUseOnly { get; set; }

        public int? OriginalId { get; set; }

        public int? StorageId { get; set; }

        public int? FormatVersion { get; set; }

        /// <summary>
        /// ProjId is nullable here but required in TableAudit and the automation tables.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        public int? DeptId { get; set; }
    }
}
