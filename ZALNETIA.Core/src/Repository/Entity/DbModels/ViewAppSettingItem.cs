/*
 * Maps rows of dbo.View_AppSettingItems, a narrower read of app settings. Each row has name,
 * parent, value, display flag, layout hints, dropdown text, sort order, type code and target
 * frame. Every property is marked NotUpdatableField.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_AppSettingItems")]
    public class ViewAppSettingItem : IDbEntity
    {
        /// <summary>
        /// AutoIncrement tells OrmLite that the database generates AppSettingId, so it is left out
        /// of the INSERT statements OrmLite builds.
        /// </summary>
        [AutoIncrement]
        [NotUpdatableField]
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

        [NotUpdatableField]
        [Required]
        public string IsDisplayed { get; set; }

        [NotUpdatableField]
        public int? ColWidth { get; set; }

        [NotUpdatableField]
        public int? ColDataType { get; set; }

        [NotUpdatableField]
        public string DropDownSQL { get; set; }

        /// <summary>
        /// SortOrder is a non-nullable int, so it always holds a number, 0 when never set in code.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int SortOrder { get; set; }

        [NotUpdatableField]
        [Required]
        public string SettingTypeCode { get; set; }

        [NotUpdatableField]
        public string TargetFrame { get; set; }
    }
}
