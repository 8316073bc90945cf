/*
 * Maps dbo.EntityLastUpdates, recording for each project and entity code the time of its last
 * update.
 */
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
    [Alias("EntityLastUpdates")]
    public partial class TableEntityLastUpdate : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid> {
        /// <summary>
        /// The Guid key has no AutoIncrement, so the caller must assign Id before insert.
        /// DateUpdated below uses DateTimeOffset, so the stored time keeps its offset.
        /// </summary>
        [Alias("Id")]
        [NotUpdatableField]
        [Required]
        [PrimaryKey]
        public Guid Id { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public DateTimeOffset DateUpdated { get; set; }
    }
}
