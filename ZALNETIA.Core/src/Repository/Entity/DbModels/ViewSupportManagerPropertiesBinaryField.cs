/*
 * Maps rows of dbo.View_SupportManagerProperties_BinaryField through ServiceStack OrmLite: each
 * row pairs a support manager (department, project, folder, title, entity code, support URL and
 * audit columns) with one property entry holding group type, file name, data text and an index.
 * Every property carries NotUpdatableField and no key is declared; ProjId and the audit columns
 * also carry DoNotCopyToRecordset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_SupportManagerProperties_BinaryField")]
    public class ViewSupportManagerPropertiesBinaryField : IDbEntity
    {
        [Required]
        [NotUpdatableField]
        public int ManagerId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public int DeptId { get; set; }
        
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        
        [NotUpdatableField]
        public int? FolderId { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string Title { get; set; }
        
        /// <summary>
        /// IsActive is a required string rather than a bool, so callers compare its text instead of
        /// testing a flag.
        /// </summary>
        [Required]
        [NotUpdatableField]
        public string IsActive { get; set; }
        
        [NotUpdatableField]
        public string Description { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string EntityCode { get; set; }
        
        [Required]
        [NotUpdatableField]
        public string SupportUrl { get; set; }

        
        /// <summary>
        /// Compute leaves DateCreated out of the inserts and updates OrmLite builds, so its value
        /// only comes from reading the view.
        /// </summary>
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        [Compute]
        public DateTime DateCreated { get; set; }
        
        
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        
        
        [Required]
        [NotUpdatableField]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        
        [NotUpdatableField]
        public string GroupType { get; set; }
        
        [NotUpdatableField]
        public string FileName { get; set; }
        
        /// <summary>
        /// Data is held as a string, and it and IndexOfProperty can be null, so an entry can come
        /// back without content or position.
        /// </summary>
        [NotUpdatableField]
        public string Data { get; set; }
        
        [NotUpdatableField]
        public int? IndexOfProperty { get; set; }
    }
}
