/*
 * Maps one row of dbo.Folders for OrmLite, with Id bound to FolderId; flags such as IsPublic,
 * IsActive and IsVersion are stored as strings rather than booleans, so code must compare their
 * stored text.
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
    [Alias("Folders")]
    public class TableFolder : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [AutoIncrement]
        [PrimaryKey]
        [Alias("FolderId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 ProjId { get; set; }

        [Required]
        public String FolderName { get; set; }

        public String Description { get; set; }

        [Required]
        public String EntityCode { get; set; }

        [Required]
        public String IsPublic { get; set; }

        /// <summary>
        /// Compute makes OrmLite skip DateCreated on INSERT and UPDATE, so its value always comes
        /// from the database; DateUpdated below has no Compute and is written like any other
        /// column.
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
        public Int32 UpdateUserId { get; set; }

        [Required]
        public Int32 OwnerUserId { get; set; }

        public Int32? DeptId { get; set; }

        public String ParentName { get; set; }

        [Required]
        public String IsActive { get; set; }

        [Required]
        public String IsVersion { get; set; }

        /// <summary>
        /// ParentId and DeptId are nullable, so rows may leave them empty, while OwnerUserId above
        /// is Required.
        /// </summary>
        public Int32? ParentId { get; set; }

        public Int32? FormatVersion { get; set; }
    }
}
