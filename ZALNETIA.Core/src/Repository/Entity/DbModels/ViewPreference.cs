/*
 * Maps one row of the dbo.View_Preferences view to an OrmLite model keyed by PreferenceId. Each
 * row is a per-user Code/Value pair with audit columns and values the view supplies, such as
 * UserName and file and note counts. The class-level Alias and Schema send OrmLite to
 * dbo.View_Preferences, and the Id property meets both IHasId<int> and IIdentifiableEntity<int>.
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
  /// Maps the dbo.View_Preferences view through OrmLite.
  /// </summary>
  [Alias("View_Preferences")]
  [Schema("dbo")]
  public class ViewPreference : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The Alias lets the property keep the Id name that IHasId&lt;int&gt; needs, while OrmLite
    /// reads and writes the PreferenceId column.
    /// </summary>
    [Alias("PreferenceId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    [Required]
    public int UserId { get; set; }

    public string Code { get; set; }

    public string Value { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    public int? DeptId { get; set; }

    [NotUpdatableField]
    public string UserName { get; set; }

    [Required]
    public int ProjId { get; set; }

    /// <summary>
    /// NbrFiles and NbrNotes are strings here, while the sibling view models use ints for the same
    /// counts, so callers must parse them before doing any arithmetic.
    /// </summary>
    [NotUpdatableField]
    public string NbrFiles { get; set; }

    [NotUpdatableField]
    public string NbrNotes { get; set; }
  }
}
