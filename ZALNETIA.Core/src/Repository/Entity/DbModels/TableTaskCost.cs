/*
 * Maps a row of dbo.TaskCosts, each row tied to a TaskId and holding a reference number, a
 * description, and required estimated hours and cost. The actual hours and cost are nullable.
 * DateCreated is excluded from generated statements, but DateUpdated is a plain column that stays
 * DateTime.MinValue unless it is set.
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
    [Alias("TaskCosts")]
    public class TableTaskCost : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TaskCostId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int TaskId { get; set; }
        [Required]
        public string ReferenceNbr { get; set; }
        [Required]
        public string Description { get; set; }
        /// <summary>
        /// Decimal and required, so an unset estimate is saved as 0 rather than NULL.
        /// </summary>
        [Required]
        public decimal EstHrs { get; set; }
        public decimal? ActualHrs { get; set; }
        [Required]
        public decimal EstCost { get; set; }
        public decimal? ActualCost { get; set; }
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
        public string WorkPerformedBy { get; set; }
    }
}
