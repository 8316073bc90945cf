/*
 * Maps one row of the dbo.Filters table for ServiceStack OrmLite, with Id bound to the FilterId
 * column, and carries the project's Cacheable marker keyed "Filters".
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
    [Alias("Filters")]
    [CacheableAttribute("Filters")]
    public class TableFilter : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        /// <summary>
        /// OrmLite leaves AutoIncrement columns out of INSERT, so the database assigns the key and
        /// any Id set before the insert is not written.
        /// </summary>
        [AutoIncrement]
        [PrimaryKey]
        [Alias("FilterId")]
        [NotUpdatableField]
        public int Id { get; set; }

        [Required]
        public String EntityCode { get; set; }

        [Required]
        public Int32 DeptId { get; set; }

        [Required]
        public String IsPublic { get; set; }

        public String Title { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public Int32 UpdateUserId { get; set; }
     
        /// <summary>
        /// OrmLite excludes Compute properties from INSERT and UPDATE, so DateCreated is read from
        /// the database and a value set in code is not saved.
        /// </summary>
        [Compute]
        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateCreated { get; set; }

        [DoNotCopyToRecordset]
        [Required]
        public DateTime DateUpdated { get; set; }

        [DoNotCopyToRecordset]
        public Int32? ProjId { get; set; }

        public Int32? CreateUserId { get; set; }

        public String DataSource { get; set; }

        public String FilterType { get; set; }

        public String PreProcessedWhere { get; set; }

        public Int32? FormatVersion { get; set; }
    }
}
