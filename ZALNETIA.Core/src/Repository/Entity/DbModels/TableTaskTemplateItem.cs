/*
 * Maps a row of dbo.TaskTemplateItems, one named item for a TaskTemplateId with a required integer
 * Seq and required EstHrs. The audit fields follow the template model, so only DateCreated is
 * excluded from generated INSERT and UPDATE statements.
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
    [Alias("TaskTemplateItems")]
    public class TableTaskTemplateItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("TaskTemplateItemId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int TaskTemplateId { get; set; }
        [Required]
        public string TaskTemplateItemName { get; set; }
        [Required]
        public int Seq { get; set; }
        [Required]
        public decimal EstHrs { get; set; }
        /// <summary>
        /// A nullable int, and this class does not check whether it refers to another item or how
        /// it relates to Seq.
        /// </summary>
        public int? Predecessor { get; set; }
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
