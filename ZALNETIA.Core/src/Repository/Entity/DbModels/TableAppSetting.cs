/*
 * Maps one row of dbo.AppSettings for ServiceStack OrmLite. Each row holds a SettingName and Value
 * keyed by AppCode, together with display data such as sort order, column width, icons and parent
 * names.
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
    [Alias("AppSettings")]
    public class TableAppSetting : IDbEntity, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The property is Id in code but the column is AppSettingId, so raw SQL and column-name
        /// lookups must use AppSettingId. AutoIncrement lets the database assign it on insert.
        /// </summary>
        [PrimaryKey]
        [AutoIncrement]
        [Alias("AppSettingId")]
        [NotUpdatableField]
        public int Id { get; set; }
        
        [Required]
        public string AppCode { get; set; }

        public string ParentName { get; set; }

        [Required]
        public string SettingName { get; set; }

        public string FriendlyName { get; set; }

        public string Value { get; set; }

        /// <summary>
        /// This and IsExpanded are strings, not bools, so checks must compare against the stored
        /// text.
        /// </summary>
        [Required]
        public string IsDisplayed { get; set; }

        [Required]
        public string SettingTypeCode { get; set; }

        public int? ColWidth { get; set; }

        public int? ColDataType { get; set; }

        /// <summary>
        /// Holds SQL text as a plain string value; nothing in this class runs it.
        /// </summary>
        public string DropDownSQL { get; set; }

        public string SecurityEntity { get; set; }

        [Required]
        public int SortOrder { get; set; }

        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of inserts and updates, so its value only
        /// appears once the row is read back.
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

        public string Icon { get; set; }

        public string TargetFrame { get; set; }

        public string ParentFriendlyName { get; set; }

        public string IconExpanded { get; set; }

        public string IsExpanded { get; set; }

    }
}
