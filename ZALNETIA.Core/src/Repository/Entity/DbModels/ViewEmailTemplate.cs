/*
 * Maps rows of dbo.View_EmailTemplates, keyed by the EmailTemplateId column exposed as Id, onto an
 * email template: name, public flag, form, subject, body and owning department, plus audit stamps
 * and the updating user's name.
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
  [Alias("View_EmailTemplates")]
  [Schema("dbo")]
  public class ViewEmailTemplate : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("EmailTemplateId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }
    [Required]
    public string TemplateName { get; set; }
    [Required]
    public string IsPublic { get; set; }
    [Required]
    public string FormName { get; set; }
    [Required]
    public string EmailSubject { get; set; }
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
    [NotUpdatableField]
    public string UserName { get; set; }


  }
}
