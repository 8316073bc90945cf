/*
 * Maps one row of dbo.AppThemes for ServiceStack OrmLite, naming a theme per AppCode and carrying
 * creation and update stamps.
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
    [Alias("AppThemes")]
    public class TableAppTheme : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Stored in column AppThemeId and assigned by the database through AutoIncrement.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AppThemeId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public string AppCode { get; set; }

        [Required]
        public string ThemeName { get; set; }

        /// <summary>
        /// OrmLite reads this computed date but leaves it out of inserts and updates. DateUpdated
        /// and UpdateUserId below have no Compute and are written as set.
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
