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
    [Alias("SyncMappings")]
    public class TableSyncMapping : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("SyncMappingId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int SyncApplicationId { get; set; }
        /// <summary>
        /// Carries [DoNotCopyToRecordset] like the audit columns below, while the other required
        /// columns here do not.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string PragmaticField { get; set; }
        [Required]
        public string ExternalField { get; set; }
        /// <summary>
        /// Held as free text, and this class places no limit on its values.
        /// </summary>
        [Required]
        public string SyncDirection { get; set; }
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
    }
}
