/*
 * Maps rows of dbo.View_EmailBatches onto one email batch, keyed by the EmailBatchId column
 * exposed as Id for IHasId<int>. Fields carry status, send filter, sender, subject, body,
 * department, audit stamps and the updating user's name, with project attributes marking fields
 * not to update or copy to a recordset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ServiceStack.OrmLite;


namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  [Alias("View_EmailBatches")]
  [Schema("dbo")]
  public class ViewEmailBatch : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("EmailBatchId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }
    [Required]
    public string StatusCode { get; set; }
    [Required]
    public DateTime DateSubmitted { get; set; }
    /// <summary>
    /// Nullable, unlike DateSubmitted, so a batch row may hold no send date.
    /// </summary>
    public DateTime? DateSent { get; set; }
    [Required]
    public string FormName { get; set; }
    [Required]
    public int NbrRecipients { get; set; }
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
    /// <summary>
    /// Compute marks DateCreated as computed by the database, so OrmLite leaves it out of the
    /// inserts and updates it builds.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }
    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }
    public string EmailType { get; set; }
    public DateTime? ScheduledSendDate { get; set; }
    [NotUpdatableField]
    public string UserName { get; set; }


  }
}
