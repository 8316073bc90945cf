/*
 * Maps one setting of dbo.AppThemeSettings for ServiceStack OrmLite: a SettingName, FriendlyName
 * and optional Value under an AppThemeId.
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
    [Alias("AppThemeSettings")]
    public class TableAppThemeSetting : IDbEntity, IIdentifiableEntity<int>
    {

        [PrimaryKey]
        [AutoIncrement]
        [Alias("AppThemeSettingId")]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// A plain required int; nothing in this class declares a foreign key, so no reference
        /// check comes from here.
        /// </summary>
        [Required]
        public int AppThemeId { get; set; }

        [Required]
        public string SettingName { get; set; }

        /// <summary>
        /// Required here, while FriendlyName in TableAppSetting is optional.
        /// </summary>
        [Required]
        public string FriendlyName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// Computed, so OrmLite skips it on insert and update. The value only shows up after a
        /// read.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
    }
}
