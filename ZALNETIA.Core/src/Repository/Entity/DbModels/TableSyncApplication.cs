/*
 * Maps a row of dbo.SyncApplications for OrmLite, with the key in a generated column named
 * SyncApplicationId, the same name as the integer column in the sync key, log, mapping and setting
 * models.
 */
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
    [Alias("SyncApplications")]
    public class TableSyncApplication : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("SyncApplicationId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string Name { get; set; }
        [Required]
        public string Description { get; set; }
        /// <summary>
        /// Both timestamps are nullable here, so an unset value is null rather than
        /// DateTime.MinValue, and DateCreated is left out of generated INSERT and UPDATE
        /// statements.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
		public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
		[Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Not marked [Required], unlike IsActive in the support manager and test automation
        /// models.
        /// </summary>
        public string IsActive { get; set; }
    }
}
