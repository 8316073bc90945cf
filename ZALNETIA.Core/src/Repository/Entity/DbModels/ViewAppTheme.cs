/*
 * Maps rows of dbo.View_AppThemes keyed by AppThemeId. Each row holds a theme name per app code,
 * the audit fields, and a UserName marked NotUpdatableField. ViewAppThemeSetting rows hold an
 * AppThemeId property of their own.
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
    [Alias("View_AppThemes")]
    public class ViewAppTheme : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias maps Id onto AppThemeId, so OrmLite calls by id filter on that column.
        /// </summary>
        [Alias("AppThemeId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        public string ThemeName { get; set; }

        /// <summary>
        /// Compute keeps OrmLite from writing DateCreated; the database supplies it.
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
