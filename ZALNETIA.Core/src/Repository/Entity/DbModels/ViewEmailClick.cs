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
  /// <summary>
  /// Maps dbo.View_EmailClicks with Id aliased to EmailClickId. One row per click, tied to a
  /// template and a contact. TemplateName, DeptId and the contact details are joined from other
  /// tables and marked not updatable; DeptId here comes through the join rather than being stored
  /// on the click.
  /// </summary>
  [Alias("View_EmailClicks")]
  [Schema("dbo")]
  public class ViewEmailClick : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Identity key for Email_Clicks.
    /// </summary>
    [Alias("EmailClickId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key to email template associated with this click.
    /// </summary>
    [Required]
    public int EmailTemplateId { get; set; }

    /// <summary>
    /// Foreign key to the contact that clicked on the URL.
    /// </summary>
    [Required]
    public int ContactId { get; set; }

    /// <summary>
    /// Name or description of the URL within the email template.
    /// </summary>
    public string URLName { get; set; }

    /// <summary>
    /// Actual URL that was clicked.
    /// </summary>
    public string URL { get; set; }

    /// <summary>
    /// This is the date stamp reference to the date this record was created.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Email template name
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string TemplateName { get; set; }
    /// <summary>
    /// Department of the template, joined in; required and not updatable.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// contact who clicked URL.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public string ContactPerson { get; set; }
    /// <summary>
    /// Contact email and company are joined in and may be null.
    /// </summary>
    [NotUpdatableField]
    public string Email { get; set; }
    [NotUpdatableField]
    public string CompanyName { get; set; }

    /// <summary>
    /// Work phone number for user that clicked URL.
    /// </summary>
    [NotUpdatableField]
    public string WorkPhone { get; set; }


  }
}
