/*
 * Maps dbo.Sorts for OrmLite: a saved sort for a form, holding the form name, a title and an
 * OrderBy string, with audit columns and a database-generated id.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("Sorts")]
    public partial class TableSort : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("SortId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string FormName { get; set; }
        [Required]
        public string Title { get; set; }
        /// <summary>
        /// OrderBy is a free string; this class does not check its content.
        /// </summary>
        [Required]
        public string OrderBy { get; set; }
        /// <summary>
        /// UpdateUserId is required and non-nullable. Like DateCreated and DateUpdated, it carries
        /// DoNotCopyToRecordset.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
    }
}
