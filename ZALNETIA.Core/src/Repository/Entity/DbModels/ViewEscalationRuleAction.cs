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
  /// Maps dbo.View_EscalationRuleActions with Id aliased to ActionId. Each action sets FieldName to
  /// Value when its rule, RuleId, fires. Value is nullable, so an action may clear a field. Audit
  /// fields are nullable here, unlike most views. ProjId, EntityCode and RuleTitle are joined from
  /// the parent rule and are not updatable.
  /// </summary>
  [Alias("View_EscalationRuleActions")]
  [Schema("dbo")]
  public class ViewEscalationRuleAction : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Primary identity key.
    /// </summary>
    [Alias("ActionId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key reference to the associated escalation rule.
    /// </summary>
    [Required]
    public int RuleId { get; set; }

    /// <summary>
    /// Name of the field for the associated entity that will have it's value changed as part of
    /// the escalation rule.
    /// </summary>
    [Required]
    public string FieldName { get; set; }

    /// <summary>
    /// Value that the associated field name will be changed to.
    /// </summary>
    public string Value { get; set; }

    /// <summary>
    /// Indicates the ACL user that last updated this record.  Set in the data layer.
    /// </summary>
    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    /// <summary>
    /// Tracks date and time the record was last updated.
    /// </summary>
    [DoNotCopyToRecordset]
    public DateTime? DateUpdated { get; set; }

    /// <summary>
    /// User Name of the user linked to the UpdateUserId.
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }
    /// <summary>
    /// Project of the parent rule; not updatable and not copied to recordsets.
    /// </summary>
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public int? ProjId { get; set; }

    /// <summary>
    /// Entity Code associated with the escalation rule.
    /// </summary>
    [NotUpdatableField]
    public string EntityCode { get; set; }

    /// <summary>
    /// Escalation rule title associated with this escalation rule action.
    /// </summary>
    [NotUpdatableField]
    public string RuleTitle { get; set; }


  }
}
