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
  /// Maps dbo.View_EscalationRules with Id aliased to RuleId. A rule starts timing when an item
  /// reaches Status; Duration is then measured in DurationUnits, so a Duration of 3 is read in
  /// whatever unit DurationUnits gives. ApplyOrder breaks ties when several rules cover the same
  /// data and fields. IsActive is a string flag. ProjId is required but excluded from recordset
  /// copies. Audit columns are nullable here, unlike most views, so code reading DateCreated or
  /// UpdateUserId must handle null. OwnerName, UserName and TemplateName are joined in and not
  /// updatable; TemplateName is null when TemplateId is null.
  /// </summary>
  [Alias("View_EscalationRules")]
  [Schema("dbo")]
  public class ViewEscalationRule : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Indicates the Escalation Rule Identity Key.
    /// </summary>
    [Alias("RuleId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key indicating the project of this item.
    /// </summary>
    [Required]
    [DoNotCopyToRecordset]
    public int ProjId { get; set; }

    /// <summary>
    /// Associated entity code to this rule.
    /// </summary>
    [Required]
    public string EntityCode { get; set; }

    /// <summary>
    /// Title of the escalation rule.
    /// </summary>
    [Required]
    public string Title { get; set; }

    /// <summary>
    /// Indicates if this escalation rule is active.
    /// </summary>
    [Required]
    public string IsActive { get; set; }

    /// <summary>
    /// Indicates the apply order to this rule.  This is used to break ties if more than one rule applies
    /// to the same set of data and fields.
    /// </summary>
    [Required]
    public int ApplyOrder { get; set; }

    /// <summary>
    /// Status code for the item to indicate when the escalation duration begins.
    /// </summary>
    [Required]
    public string Status { get; set; }

    /// <summary>
    /// Duration of time associated with the escalation period.
    /// </summary>
    [Required]
    public int Duration { get; set; }

    /// <summary>
    /// Indicates the durations of time associated with the escalation duration.
    /// </summary>
    [Required]
    public string DurationUnits { get; set; }

    /// <summary>
    /// Indicates the optional filter id to send with the escalation rule alert.
    /// </summary>
    public int? FilterId { get; set; }

    /// <summary>
    /// Indicates the template associated with the escalation rule alert.
    /// </summary>
    public int? TemplateId { get; set; }

    /// <summary>
    /// Indicates the email subject to appear on the escalation rule alert.
    /// </summary>
    public string EmailSubject { get; set; }

    /// <summary>
    /// Indicates the from name that is used for the alert.
    /// </summary>
    public string FromName { get; set; }

    /// <summary>
    /// Indicates users that will receive the email when this escalation rule fires.
    /// </summary>
    public string NotifyEmails { get; set; }

    /// <summary>
    /// System defined description of this item.
    /// </summary>
    public string Description { get; set; }

    /// <summary>
    /// Indicates the user id of the creator of the escalation rule.
    /// </summary>
    public int? CreateUserId { get; set; }

    /// <summary>
    /// Indicates the date this rule was created.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    public DateTime? DateCreated { get; set; }

    /// <summary>
    /// ID of the ACL user who last updated this record.  Set from the dll apiMaps, typically
    /// not by user input.
    /// </summary>
    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    /// <summary>
    /// Date the record was updated.
    /// </summary>
    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    /// <summary>
    /// User Name of the user linked to the UpdateUserId
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }

    /// <summary>
    /// Full name of the user that created this escalation rule.
    /// </summary>
    [NotUpdatableField]
    public string OwnerName { get; set; }

    /// <summary>
    /// Email template name to be used when escalation alert fires.
    /// </summary>
    [NotUpdatableField]
    public string TemplateName { get; set; }


  }
}
