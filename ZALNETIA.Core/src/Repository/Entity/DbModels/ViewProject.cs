/*
 * Maps rows of dbo.View_Projects to an OrmLite model keyed by ProjId. Each row holds a project's
 * scheduled and actual dates, estimated and actual hours and cost, and audit columns, plus values
 * the view supplies, such as UserName and note, event and file counts. Id meets IHasId<int>
 * through the ProjId alias.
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
  /// <summary>
  /// Maps the dbo.View_Projects view through OrmLite.
  /// </summary>
  [Alias("View_Projects")]
  [Schema("dbo")]
  public class ViewProject : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("ProjId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [NotUpdatableField]
    public string ProjName { get; set; }

    [Required]
    public int DeptId { get; set; }

    /// <summary>
    /// Compute marks the column as produced by the database, so OrmLite reads it but leaves it out
    /// of its insert and update statements.
    /// </summary>
    [Compute]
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

    /// <summary>
    /// The four begin and end dates are all nullable, so a project without a given date holds null
    /// rather than a DateTime value.
    /// </summary>
    public DateTime? DateBeginScheduled { get; set; }

    public DateTime? DateBeginActual { get; set; }

    public DateTime? DateEndScheduled { get; set; }

    public DateTime? DateEndActual { get; set; }

    public decimal? EstHrs { get; set; }

    public decimal? ActualHrs { get; set; }

    public decimal? EstCost { get; set; }

    public decimal? ActualCost { get; set; }

    /// <summary>
    /// IsAutoCalc and IsActive are strings, not bools, so any check must compare against the text
    /// values the view returns.
    /// </summary>
    public string IsAutoCalc { get; set; }

    public string IsActive { get; set; }

    /// <summary>
    /// These counts are required, non-nullable ints, so each always holds a number, 0 included,
    /// unlike the nullable counts in several sibling models.
    /// </summary>
    [NotUpdatableField]
    [Required]
    public int NbrNotes { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrEvents { get; set; }

    [NotUpdatableField]
    [Required]
    public int NbrFiles { get; set; }
  }
}
