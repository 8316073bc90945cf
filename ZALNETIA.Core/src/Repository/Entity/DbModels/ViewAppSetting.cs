/*
 * Maps rows of dbo.View_AppSettings, keyed by AppSettingId. Each row holds a named setting with
 * its parent, display names, value, icons, layout hints, dropdown text, security entity and sort
 * order, plus audit fields. UserName is marked NotUpdatableField.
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
    [Alias("View_AppSettings")]
    public class ViewAppSetting : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias maps Id onto AppSettingId, the same column that ViewAppSettingItem and
        /// ViewAppTOCItem expose under that name.
        /// </summary>
        [Alias("AppSettingId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        public string ParentName { get; set; }

        [Required]
        public string SettingName { get; set; }

        public string FriendlyName { get; set; }

        public string Value { get; set; }

        [Required]
        public string IsDisplayed { get; set; }

        [Required]
        public string SettingTypeCode { get; set; }

        /// <summary>
        /// ColWidth and ColDataType are nullable, so a setting without layout hints reads as null
        /// rather than 0.
        /// </summary>
        public int? ColWidth { get; set; }

        public int? ColDataType { get; set; }

        /// <summary>
        /// DropDownSQL is only stored text in this class; nothing here runs it.
        /// </summary>
        public string DropDownSQL { get; set; }

        public string SecurityEntity { get; set; }

        /// <summary>
        /// SortOrder is a required int, and this class defines no further ordering among rows with
        /// equal values.
        /// </summary>
        [Required]
        public int SortOrder { get; set; }

        /// <summary>
        /// Because DateCreated is Compute, OrmLite never writes it. DateUpdated and UpdateUserId
        /// can be written, but they share DoNotCopyToRecordset with it.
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

        public string Icon { get; set; }

        public string TargetFrame { get; set; }

        public string ParentFriendlyName { get; set; }

        public string IconExpanded { get; set; }

        public string IsExpanded { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
