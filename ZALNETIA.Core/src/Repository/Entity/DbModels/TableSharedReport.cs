/*
 * Maps dbo.SharedReports for OrmLite. It has the same shape as the shared chart record, but points
 * at CrViewId instead of a gallery item and has no project id, caption or parameters.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using ZALNETIA.Core.Repository.Entity.Attributes;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("SharedReports")]
    public partial class TableSharedReport : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public Guid Token { get; set; }
        [Required]
        public int CrViewId { get; set; }
        public int? CreatedBy { get; set; }
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        /// <summary>
        /// LastAccess is nullable, while AccessCount is a required int that starts at 0 on a new
        /// instance.
        /// </summary>
        public DateTime? LastAccess { get; set; }
        [Required]
        public int AccessCount { get; set; }
        [Required]
        public bool IsActive { get; set; }
    }
}
