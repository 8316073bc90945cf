/*
 * Maps rows of dbo.View_AppThemeSettings keyed by AppThemeSettingId. Each row is a named setting
 * with a friendly name and an optional value, and carries an AppThemeId along with the audit
 * fields and a UserName marked NotUpdatableField.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System;
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Common.Contracts;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.DesignPatterns.Model;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_AppThemeSettings")]
    public class ViewAppThemeSetting : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("AppThemeSettingId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        /// <summary>
        /// AppThemeId has the same column name that ViewAppTheme maps its Id to. It is a plain
        /// required int here, with no key attribute.
        /// </summary>
        [Required]
        public int AppThemeId { get; set; }

        [Required]
        public string SettingName { get; set; }

        [Required]
        public string FriendlyName { get; set; }

        /// <summary>
        /// Value and UserName are the only properties without Required.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// Compute keeps OrmLite from writing DateCreated, so the database supplies it and the
        /// property is only read back.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
