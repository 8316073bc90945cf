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
  /// Maps dbo.View_EmailStyleTemplates with Id aliased to EmailStyleTemplateId. Style templates
  /// belong to a department through DeptId. The audit fields UpdateUserId, DateCreated and
  /// DateUpdated are excluded from recordset copies, and only the joined UserName is marked not
  /// updatable.
  /// </summary>
  [Alias("View_EmailStyleTemplates")]
  [Schema("dbo")]
  public class ViewEmailStyleTemplate : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Primary identity key for this email style template.
    /// </summary>
    [Alias("EmailStyleTemplateId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    /// <summary>
    /// Foreign key to department id.
    /// </summary>
    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// Email style template name.
    /// </summary>
    [Required]
    public string TemplateName { get; set; }

    /// <summary>
    /// HTML details for radically different looks to an email.
    /// </summary>
    [Required]
    public string TemplateURL { get; set; }

    /// <summary>
    /// Indicates the ACL user that last updated this record.  Set in the data layer.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    /// <summary>
    /// This is a date stamp reference to the date that the record was created.
    /// </summary>
    [ComputeAttribute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    /// <summary>
    /// Tracks date and time the record was last updated.
    /// </summary>
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    /// <summary>
    /// User Name of the user linked to the UpdateUserId.
    /// </summary>
    [NotUpdatableField]
    public string UserName { get; set; }


  }
}
