/*
 * Maps rows of dbo.View_AppTOCItems. These carry the app-setting columns plus ParentFriendlyName,
 * SecurityEntity, IconExpanded and IsExpanded. Every property is marked NotUpdatableField, and
 * none is marked as a key.
 */
namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    using System.ComponentModel.DataAnnotations;
    using ZALNETIA.Core.Repository.Entity.Attributes;
    using ZALNETIA.Core.Repository.Entity.Interfaces;
    using ServiceStack.DataAnnotations;
    using ServiceStack.OrmLite;
    
    [Schema("dbo")]
    [Alias("View_AppTOCItems")]
    public class ViewAppTOCItem : IDbEntity
    {
        /// <summary>
        /// AppSettingId is Required but, unlike in ViewAppSettingItem, not AutoIncrement, so
        /// OrmLite treats it as an ordinary column value.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int AppSettingId { get; set; }

        /// <summary>
        /// ParentFriendlyName is declared second, but OrmLite matches columns by name, so its
        /// position does not matter.
        /// </summary>
        [NotUpdatableField]
        public string ParentFriendlyName { get; set; }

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
        /// SortOrder is a non-nullable int, so it reads as a number on every row and is 0 when
        /// never set in code.
        /// </summary>
        [NotUpdatableField]
        [Required]
        public int SortOrder { get; set; }

        /// <summary>
        /// SecurityEntity appears here but not in ViewAppSettingItem, so copying data from this
        /// type into that one drops it.
        /// </summary>
        [NotUpdatableField]
        public string SecurityEntity { get; set; }

        [NotUpdatableField]
        [Required]
        public string SettingTypeCode { get; set; }

        [NotUpdatableField]
        public string TargetFrame { get; set; }

        /// <summary>
        /// IconExpanded and IsExpanded are plain strings, and this type has no Icon property,
        /// unlike ViewAppSetting.
        /// </summary>
        [NotUpdatableField]
        public string IconExpanded { get; set; }

        [NotUpdatableField]
        public string IsExpanded { get; set; }
    }
}
