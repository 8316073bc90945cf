/*
 * Maps dbo.FastEditAudits, keyed by a database-generated FastEditAuditId. Each row records a
 * FastEditFeature, an EntityCode and a Title, with a source id and project and a destination id
 * and project, plus the updating user and a computed creation date.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("FastEditAudits")]
    public partial class TableFastEditAudit : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("FastEditAuditId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public string FastEditFeature { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public int SourceId { get; set; }
        [Required]
        public int DestinationId { get; set; }
        [Required]
        public int SourceProjId { get; set; }
        [Required]
        public int DestinationProjId { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// The folder ids are nullable, so an audit row may lack either folder, while the source
        /// and destination ids and projects are always required.
        /// </summary>
        public int? SourceFolderId { get; set; }
        public int? DestinationFolderId { get; set; }
    }
}
