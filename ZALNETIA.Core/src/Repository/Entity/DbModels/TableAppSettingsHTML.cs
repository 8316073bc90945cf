/*
 * Maps one row of dbo.AppSettingsHTML for ServiceStack OrmLite: a Value string per AppCode with a
 * required Frame and Title, plus creation and update stamps.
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
    [Alias("AppSettingsHTML")]
    public class TableAppSettingsHTML : IDbEntity, IIdentifiableEntity<int>
    {
        
      
        /// <summary>
        /// The database column is AppSettingHTMLId. AutoIncrement means the key is assigned on
        /// insert rather than taken from the property.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AppSettingHTMLId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public string AppCode { get; set; }
        
        public string Value { get; set; }
        
        /// <summary>
        /// Computed, so OrmLite skips it on insert and update, and it is filled only when the row
        /// is read.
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

        [Required]
        public string Frame { get; set; }

        [Required]
        public string Title { get; set; }

    }
}
