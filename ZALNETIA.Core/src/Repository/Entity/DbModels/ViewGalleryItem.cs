/*
 * Maps each row of the dbo.View_GalleryItems view through ServiceStack OrmLite into an object
 * keyed by GalleryItemId, exposed as Id. Unlike the functional spec views, most columns here carry
 * no NotUpdatableField marking; only Id, OwnerName and UserName have it.
 */
#region

using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

#endregion

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_GalleryItems")]
    public class ViewGalleryItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// The Alias binds Id to the GalleryItemId column, so IHasId&lt;int&gt; callers and OrmLite
        /// key lookups use that column.
        /// </summary>
        [Required]
        [PrimaryKey]
        [Alias("GalleryItemId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public string AppCode { get; set; }

        [Required]
        public int DeptId { get; set; }

        [Required]
        public string GalleryItemName { get; set; }

        [Required]
        public string EntityCode { get; set; }

        [Required]
        public string GalleryItemCaption { get; set; }

        public string SubCaption { get; set; }

        /// <summary>
        /// ExcludedSQL, GalleryItemSQL, DrillDownSQL, DropDownSQL and ConnectionString are optional
        /// strings held as text, exactly as the view returns them.
        /// </summary>
        public string ExcludedSQL { get; set; }

        [Required]
        public string GalleryItemType { get; set; }

        public string GalleryItemSQL { get; set; }

        public string DrillDownSQL { get; set; }

        public string ConnectionString { get; set; }

        public string ExtendAttributes { get; set; }

        /// <summary>
        /// [Compute] keeps DateCreated out of OrmLite inserts and updates, leaving the value to the
        /// database.
        /// </summary>
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }

        [Required]
        public int CreateUserId { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }

        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }

        /// <summary>
        /// IsActive and IsPublic are required strings, not bools, so each flag is held as text.
        /// </summary>
        [Required]
        public string IsActive { get; set; }

        [Required]
        public string IsPublic { get; set; }

        [DoNotCopyToRecordset]
        public int? ProjId { get; set; }

        public string Behavior { get; set; }

        public string LinkTemplate { get; set; }

        public string Colors { get; set; }

        public string DropDownSQL { get; set; }

        public string SecurityEntity { get; set; }

        public string Category { get; set; }

        [NotUpdatableField]
        public string OwnerName { get; set; }

        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
