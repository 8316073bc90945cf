/*
 * Maps a row of dbo.SyncLogs for a SyncApplicationId and EntityCode, holding the key values on
 * both sides, a Status, a SyncAction and an optional Message. The row has a DateCreated column but
 * no DateUpdated, and DateCreated is excluded from generated INSERT and UPDATE statements.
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
    [Alias("SyncLogs")]
    public class TableSyncLog : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
    {
        [Alias("SyncLogId")]
        [AutoIncrement]
        [PrimaryKey, NotUpdatableField]
        public int Id { get; set; }
        [Required]
        public int SyncApplicationId { get; set; }
        [Required]
        public string EntityCode { get; set; }
        [Required]
        public string PragmaticPKValue { get; set; }
        [Required]
        public string ExternalPKValue { get; set; }
        [Required]
        public string Status { get; set; }
		/// <summary>
		/// This is the only optional text column. Status and SyncAction are required strings whose
		/// values this class does not restrict.
		/// </summary>
		public string Message { get; set; }
        [Required]
        public string SyncAction { get; set; }
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime? DateCreated { get; set; }
        [DoNotCopyToRecordset]
        public int? UpdateUserId { get; set; }
    }
}
