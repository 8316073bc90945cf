/*
 * Maps rows of the dbo.View_TRCApplications view onto objects for ServiceStack OrmLite, which
 * takes the schema and view name from the Schema and Alias attributes rather than from the class
 * name. Every property carries the project's NotUpdatableField attribute, and no property is
 * marked as a primary key or named Id.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_TRCApplications")]
    public class ViewTRCApplication: IDbEntity
    {
        /// <summary>
        /// Non-nullable ints such as AppSettingId and SortOrder always hold a value in C#. Columns
        /// that may be empty, such as ColWidth and ColDataType, are declared int? so that a NULL
        /// from the view reads back as null.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int AppSettingId { get; set; }
        [NotUpdatableField]
        [Required]
        public string AppCode { get; set; }
        [NotUpdatableField]
        public string ParentName { get; set; }
        [NotUpdatableField]
        [Required]
        public string SettingName { get; set; }
        [NotUpdatableField]
        public string FriendlyName { get; set; }
        [NotUpdatableField]
        public string Value { get; set; }
        /// <summary>
        /// IsDisplayed is a flag held as a string, not a bool, so callers must compare it against
        /// the view's text values. IsExpanded below follows the same pattern.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public string IsDisplayed { get; set; }
        [NotUpdatableField]
        [Required]
        public string SettingTypeCode { get; set; }
        [NotUpdatableField]
        public int? ColWidth { get; set; }
        [NotUpdatableField]
        public int? ColDataType { get; set; }
        [NotUpdatableField]
        public string DropDownSQL { get; set; }
        [NotUpdatableField]
        public string SecurityEntity { get; set; }
        [NotUpdatableField]
        [Required]
        public int SortOrder { get; set; }
        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of INSERT and UPDATE statements while still
        /// reading it back on select.
        /// </summary>
        [Compute]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        [NotUpdatableField]
        public string Icon { get; set; }
        [NotUpdatableField]
        public string TargetFrame { get; set; }
        [NotUpdatableField]
        public string ParentFriendlyName { get; set; }
        [NotUpdatableField]
        public string IconExpanded { get; set; }
        [NotUpdatableField]
        public string IsExpanded { get; set; }
        /// <summary>
        /// UserName is read as a text column of the view. It is not looked up from UpdateUserId
        /// anywhere in this class.
        /// </summary>
        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
