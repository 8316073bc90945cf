/*
 * Maps a row of dbo.Depts for OrmLite. Id is bound to the DeptId column, and the database
 * generates its value on insert. CompanyId ties each department to a company.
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
    [Alias("Depts")]
    public partial class TableDept : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("DeptId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int CompanyId { get; set; }
        [Required]
        public string DeptName { get; set; }
        [DoNotCopyToRecordset]
        [Required]
        public int UpdateUserId { get; set; }
        /// <summary>
        /// Compute makes OrmLite leave DateCreated out of inserts and updates, so the database
        /// supplies it and the code only reads it back.
        /// </summary>
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }

        public int? PageSize { get; set; }
    }
}
