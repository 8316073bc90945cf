/*
 * Maps dbo.EmailBackups, one row per backup file kept for a department, with Id bound to
 * EmailBackupId and generated on insert. Each row stores a private and a public file name, and
 * IsActive is held as text rather than a bool.
 */
using ZALNETIA.Common.Attributes;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;
using System;
using System.ComponentModel.DataAnnotations;

namespace ZALNETIA.Core.Repository.Entity.DbModels {
    [Schema("dbo")]
    [Alias("EmailBackups")]
    public partial class TableEmailBackup : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailBackupId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        public string PrivateFileName { get; set; }
        [Required]
        public string PublicFileName { get; set; }
        /// <summary>
        /// DateCreated is computed, so OrmLite never writes it and its value comes from the
        /// database.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        public string IsActive { get; set; }
    }
}
