/*
 * Maps dbo.EmailBatches, where each row holds one outgoing email job for a department: sender,
 * subject, body, recipient filter and count, form name and status code. Id is bound to
 * EmailBatchId and generated by the database. Submission, send and schedule dates sit side by
 * side. DateSent and ScheduledSendDate are nullable, so a row may be stored without them, while
 * DateSubmitted is always required.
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
    [Alias("EmailBatches")]
    public partial class TableEmailBatch : IDbEntity, IHasId<int>, IIdentifiableEntity<int> {
        [Alias("EmailBatchId")]
        [AutoIncrement]
        [NotUpdatableField]
        [PrimaryKey]
        public int Id { get; set; }
        [Required]
        public string StatusCode { get; set; }
        [Required]
        public DateTime DateSubmitted { get; set; }
        public DateTime? DateSent { get; set; }
        [Required]
        public string FormName { get; set; }
        [Required]
        public int NbrRecipients { get; set; }
        /// <summary>
        /// SendToFilter is required but SendToFilterSQL may be null, so code reading a batch cannot
        /// count on the SQL form being present.
        /// </summary>
        [Required]
        public string SendToFilter { get; set; }
        public string SendToFilterSQL { get; set; }
        [Required]
        public string EmailSendFrom { get; set; }
        [Required]
        public string EmailSubject { get; set; }
        public string EmailSentTo { get; set; }
        [Required]
        public string EmailBody { get; set; }
        [Required]
        public int DeptId { get; set; }
        [Required]
        [Compute]
        [DoNotCopyToRecordset]
        public DateTime DateCreated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public DateTime DateUpdated { get; set; }
        [Required]
        [DoNotCopyToRecordset]
        public int UpdateUserId { get; set; }
        public string EmailType { get; set; }
        public DateTime? ScheduledSendDate { get; set; }
    }
}
