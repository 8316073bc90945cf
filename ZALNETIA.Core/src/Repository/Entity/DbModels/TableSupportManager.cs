/*
 * Maps one row of the dbo.SupportManagers table for ServiceStack OrmLite, with the key read from
 * the ManagerId column and generated by the database on insert. DateCreated is a [Compute] column,
 * which OrmLite leaves out of the INSERT and UPDATE statements it builds. DateUpdated and
 * UpdateUserId are ordinary non-nullable columns, so they default to DateTime.MinValue and 0
 * unless the caller sets them.
 */
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SupportManagers")]
    public class TableSupportManager : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("ManagerId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        /// <summary>
        /// Nullable, so a row can have no folder, while the other int columns here are non-nullable
        /// and hold 0 until set.
        /// </summary>
        public int? FolderId { get; set; }
        [Required]
        public string Title { get; set; }
        [Required]
        public string IsActive { get; set; }
        public string Description { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string SupportUrl { get; set; }
        [Compute]
		[Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        public string GroupType { get; set; }
    }
}
