/*
 * Maps rows of the dbo.View_Attachments view to objects for ServiceStack OrmLite, each keyed by an
 * int Id. Only Id, UserName and ActionId carry NotUpdatableField; the other columns do not.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [global::ServiceStack.DataAnnotations.Alias("View_Attachments")]
    [Cacheable("Attachments")]
    public class ViewAttachment : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The property must be named Id to satisfy ServiceStack's IHasId&lt;int&gt;. Alias
        /// therefore maps it to the AttachmentId column, and PrimaryKey makes it the key OrmLite
        /// uses for lookups by id.
        /// </summary>
        [Alias("AttachmentId")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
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
        /// DateCreated is nullable in this model and marked Compute, so OrmLite omits it from the
        /// statements it generates, and the value stays null until it is read back.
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

        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        public int? DeptId { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }

        [NotUpdatableField]
        public Guid? ActionId { get; set; }
    }
}
