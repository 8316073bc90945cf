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
  /// Maps dbo.View_EmailAlerts with Id aliased to the AlertId column. Every column here is marked
  /// not updatable, so this type serves for reading alert rules and not for changing them. ColName
  /// and OnUpdateValue narrow an alert to a single column change or value; DeptId and ProjId only
  /// matter for department or project visibility. ProjId is also excluded from recordset copies.
  /// </summary>
  [Alias("View_EmailAlerts")]
  [Schema("dbo")]
  public class ViewEmailAlert : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Primary identity key for this email alert.
    /// </summary>
    [Alias("AlertId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Application Code of this email alert rule.
    /// </summary>
    [Required]
    [NotUpdatableField]
    public string AppCode { get; set; }

    /// <summary>
    /// Foreign key reference to the user that will be emailed when the given event happens.
    /// </summary>
    [Required]
    [NotUpdatableField]
    public int UserId { get; set; }

    /// <summary>
    /// Entity Code indicating the entity that this alert applies to.
    /// </summary>
    [Required]
    [NotUpdatableField]
    public string EntityCode { get; set; }

    /// <summary>
    /// Event Rule that determines when the alert will fire.  Can be Create, Update or Delete.
    /// </summary>
    [Required]
    [NotUpdatableField]
    public string EventRule { get; set; }

    /// <summary>
    /// For firing alerts only when a column gets changed, specifiy the column name.
    /// </summary>
    [NotUpdatableField]
    public string ColName { get; set; }

    /// <summary>
    /// For firing alerts only when a column gets updated to a specific value, enter that value here. Strings
    /// must be enclosed with single quotes.
    /// </summary>
    [NotUpdatableField]
    public string OnUpdateValue { get; set; }

    /// <summary>
    /// Optional message that will be added to the body of the email.
    /// </summary>
    [NotUpdatableField]
    public string AlertMessage { get; set; }

    /// <summary>
    /// For future enhancement - fire alerts only for items on a given list or in given status.
    /// </summary>
    [NotUpdatableField]
    public string ListTypeCode { get; set; }

    /// <summary>
    /// Foreign key reference to department table.  Only used when filtering by visibility = DEPT.
    /// </summary>
    [NotUpdatableField]
    public int? DeptId { get; set; }

    /// <summary>
    /// Foreign key reference to project.  Only used when filtering by visibility = PROJ.
    /// </summary>
    [NotUpdatableField]
    [DoNotCopyToRecordset]
    public int? ProjId { get; set; }

    /// <summary>
    /// Send to email address
    /// </summary>
    [NotUpdatableField]
    public string Email { get; set; }
    /// <summary>
    /// User name joined in for display; not updatable, like every other column in this view.
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }


  }
}
