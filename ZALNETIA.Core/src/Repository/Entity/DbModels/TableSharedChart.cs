/*
 * Maps dbo.SharedCharts for OrmLite: a sharing record for a chart. It names a gallery item,
 * caption and parameters and is identified by a Guid token. It also tracks creator, last access,
 * access count and an active flag.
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
    [Alias("SharedCharts")]
    public partial class TableSharedChart : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("Id")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        /// <summary>
        /// Token is a required Guid kept apart from the database-generated Id.
        /// </summary>
        [Required]
        public Guid Token { get; set; }
        [Required]
        public int GalleryItemId { get; set; }
        public string ChartCaption { get; set; }
        /// <summary>
        /// ChartParameters is stored as one string; this class does not define its format.
        /// </summary>
        public string ChartParameters { get; set; }
        public int? CreatedBy { get; set; }
        [Compute]
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        public DateTime? LastAccess { get; set; }
        /// <summary>
        /// AccessCount is a required non-nullable int, so a new instance starts at 0 while
        /// LastAccess stays null.
        /// </summary>
        [Required]
        public int AccessCount { get; set; }
        [Required]
        public bool IsActive { get; set; }
    }
}
