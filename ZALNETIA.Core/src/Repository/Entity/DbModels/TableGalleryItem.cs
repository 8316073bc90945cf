/*
 * Maps one row of dbo.GalleryItems for OrmLite, with Id bound to GalleryItemId. Besides its name
 * and captions, each row stores several SQL text columns (GalleryItemSQL, DrillDownSQL,
 * DropDownSQL, ExcludedSQL) and an optional ConnectionString, all as plain strings that this model
 * neither validates nor runs.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Attributes;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("GalleryItems")]
    public class TableGalleryItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [AutoIncrement]
        [PrimaryKey]
        [Alias("GalleryItemId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public String AppCode { get; set; }

        [Required]
        public Int32 DeptId { get; set; }

        [Required]
        public String GalleryItemName { get; set; }

        [Required]
        public String EntityCode { get; set; }

        [Required]
        public String GalleryItemCaption { get; set; }

        public String SubCaption { get; set; }

        public String ExcludedSQL { get; set; }

        [Required]
        public String GalleryItemType { get; set; }

        public String GalleryItemSQL { get; set; }

        public String DrillDownSQL { get; set; }

        public String ConnectionString { get; set; }

        public String ExtendAttributes { get; set; }

        /// <summary>
        /// Compute keeps DateCreated out of INSERT and UPDATE, so it is read back from the
        /// database, while CreateUserId below is an ordinary Required column the caller must set.
        /// </summary>
        [DoNotCopyToRecordset]
        [Compute]
        [Required]
        public DateTime DateCreated { get; set; }

        [Required]
        public Int32 CreateUserId { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }

        /// <summary>
        /// IsActive and IsPublic are Required strings, not booleans, so filters on them must match
        /// the stored text.
        /// </summary>
        [Required]
        public String IsActive { get; set; }

        [Required]
        public String IsPublic { get; set; }

        /// <summary>
        /// ProjId is nullable here, whereas TableFolder, TableForum and TableFunctionalSpec declare
        /// it as a Required Int32.
        /// </summary>
        [DoNotCopyToRecordset]
        public Int32? ProjId { get; set; }

        public String Behavior { get; set; }

        public String LinkTemplate { get; set; }

        public String Colors { get; set; }

        public String DropDownSQL { get; set; }

        public String SecurityEntity { get; set; }

        public String Category { get; set; }

        public Int32? FormatVersion { get; set; }
    }
}
