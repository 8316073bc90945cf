using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SyncKeys")]
    public class TableSyncKey : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("SyncKeyId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int SyncApplicationId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string PragmaticPKName { get; set; }
        [Required]
        public string PragmaticPKValue { get; set; }
        [Required]
        public string ExternalPKName { get; set; }
        [Required]
        public string ExternalPKValue { get; set; }
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
        /// <summary>
        /// Nullable here, unlike the required UpdateUserId on most other models, so a key row can
        /// be saved without a user.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
    }
}
