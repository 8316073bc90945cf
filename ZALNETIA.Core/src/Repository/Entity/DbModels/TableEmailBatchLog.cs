/*
 * Maps dbo.EmailBatchLogs, one row per recorded send, keyed by a database-generated
 * EmailBatchLogId. EmailBatchId refers to the batch row, and EmailSentTo and DateSent record where
 * and when the message went.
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
    [Alias("EmailBatchLogs")]
    public partial class TableEmailBatchLog : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailBatchLogId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public int EmailBatchId { get; set; }
        [Required]
        public string EmailSentTo { get; set; }
        /// <summary>
        /// Unlike DateSent on the batch table, this one is non-nullable, so every log row needs a
        /// real send time.
        /// </summary>
        [Required]
        public DateTime DateSent { get; set; }
    }
}
