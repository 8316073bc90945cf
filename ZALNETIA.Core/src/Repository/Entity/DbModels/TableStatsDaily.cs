/*
 * Maps dbo.StatsDaily for OrmLite: one counted indicator for an entity code and project on a given
 * day. The count may be split by status code and indicator value, and Id is database-generated.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
    [Schema("dbo")]
    [Alias("StatsDaily")]
    public partial class TableStatsDaily : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("StatId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string EntityCode { get; set; }
        /// <summary>
        /// The day is kept as a string rather than a DateTime, so its type does not check the
        /// format.
        /// </summary>
        [Required]
        public string StatYYMMDD { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        public string StatusCode { get; set; }
        [Required]
        public string IndicatorName { get; set; }
        public string IndicatorValue { get; set; }
        /// <summary>
        /// IndicatorCount is a required int; StatusCode and IndicatorValue may be null.
        /// </summary>
        [Required]
        public int IndicatorCount { get; set; }
    }
}
