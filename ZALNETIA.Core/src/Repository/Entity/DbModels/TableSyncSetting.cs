/*
 * Maps a row of dbo.SyncSettings, a required SettingCode and SettingValue string pair scoped by
 * SyncApplicationId and EntityCode. The value is stored as text whatever it represents, so callers
 * must parse it themselves.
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
    [Alias("SyncSettings")]
    public class TableSyncSetting : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("SyncSettingId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int SyncApplicationId { get; set; }
        [Required]
        public string SettingCode { get; set; }
        [Required]
        public string SettingValue { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public DateTime? DateUpdated { get; set; }
        /// <summary>
        /// Nullable, as in the sync key and mapping models, so a setting row can be stored without
        /// an updating user.
        /// </summary>
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
    }
}
