/*
 * Maps rows of the dbo.View_PersonPrivs view through OrmLite. Each row is one user's read, add,
 * update and delete rights for an EntityCode, with optional folder and forum ids. Area, AppCode
 * and UserName are marked NotUpdatableField.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("View_PersonPrivs")]
    public class ViewPersonPriv : IDbEntity, IIdentifiableEntity<int>
    {
        [NotUpdatableField]
        public string Area { get; set; }
        [NotUpdatableField]
        public string AppCode { get; set; }
        /// <summary>
        /// Alias binds Id to the PersonPrivId column, the primary key used for lookups by id.
        /// </summary>
        [Alias("PersonPrivId")]
        [Required]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int UserId { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int ProjId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        /// <summary>
        /// The four rights are stored as required strings rather than bools, so a check compares
        /// text values.
        /// </summary>
        [Required]
        public string CanRead { get; set; }
        [Required]
        public string CanAdd { get; set; }
        [Required]
        public string CanUpdate { get; set; }
        [Required]
        public string CanDelete { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute leaves DateCreated out of generated INSERT and UPDATE statements, so its value
        /// is set by the database and read back on load.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }
        public int? FolderId { get; set; }
        public int? ForumId { get; set; }
        [NotUpdatableField]
        public string UserName { get; set; }
    }
}
