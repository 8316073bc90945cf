/*
 * Maps rows of dbo.View_AppSettingsHTML keyed by AppSettingHTMLId. Each row has an app code, a
 * Value string with its Frame and Title, the audit fields, and a UserName marked
 * NotUpdatableField.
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
    [Alias("View_AppSettingsHTML")]
    public class ViewAppSettingsHTML : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// Alias maps the IHasId&lt;int&gt; Id onto AppSettingHTMLId, so OrmLite calls by id filter
        /// on that column.
        /// </summary>
        [Alias("AppSettingHTMLId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        /// <summary>
        /// Value and UserName are the only properties without Required; Frame and Title are both
        /// required.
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

        [Required]
        public string Frame { get; set; }

        [Required]
        public string Title { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
