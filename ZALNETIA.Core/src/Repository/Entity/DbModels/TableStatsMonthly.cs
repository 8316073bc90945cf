/*
 * Maps dbo.StatsMonthly for OrmLite with the same columns as the daily and weekly stats tables,
 * except that the period is held in a StatYYMM string.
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
    [Alias("StatsMonthly")]
    public partial class TableStatsMonthly : IDbEntity, IIdentifiableEntity<int>
    {
        [Alias("StatId")]
        [AutoIncrement]
        [PrimaryKey]
        [NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public string EntityCode { get; set; }
        /// <summary>
        /// The month is a string, not a date type, so nothing here checks its format.
        /// </summary>
        [Required]
        public string StatYYMM { get; set; }
        /// <summary>
        /// ProjId is required and marked DoNotCopyToRecordset, as in the daily and weekly tables.
        /// </summary>
        [Required]
        [DoNotCopyToRecordset]
        public int ProjId { get; set; }
        public string StatusCode { get; set; }
        [Required]
        public string IndicatorName { get; set; }
        public string IndicatorValue { get; set; }
        [Required]
        public int IndicatorCount { get; set; }
    }
}
