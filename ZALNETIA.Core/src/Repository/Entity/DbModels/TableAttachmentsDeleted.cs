/*
 * Maps dbo.AttachmentsDeleted for ServiceStack OrmLite. It has the same columns as
 * TableAttachment; the differences lie in how the key and DateUpdated are written.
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
    [Alias("AttachmentsDeleted")]
    public class TableAttachmentsDeleted : IDbEntity, IIdentifiableEntity<int>
    {
        
      
        /// <summary>
        /// Unlike TableAttachment, the key has no AutoIncrement, so OrmLite inserts the Id property
        /// as given. A row can therefore keep an AttachmentId value set by the caller, for example
        /// one copied from a TableAttachment instance.
        /// </summary>
        [Required]
        [PrimaryKey]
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
        /// DateCreated is computed and skipped on insert. DateUpdated below has no Compute, unlike
        /// in TableAttachment, so its value is written as set, null included.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
        
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
        
        public string IsInternalUseOnly { get; set; }
        
        public int? OriginalId { get; set; }
        
        public int? StorageId { get; set; }
        
        public int? FormatVersion { get; set; }
        
        /// <summary>
        /// Nullable here, matching TableAttachment.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }
        
        public int? DeptId { get; set; }
    }
}
