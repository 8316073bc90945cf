/*
 * Maps each row of dbo.ColumnWorkflows to an OrmLite entity keyed by ColWorkflowId, holding a
 * status, a form name, an optional project and a numeric type alongside the usual audit columns.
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
  /// Maps the dbo.ColumnWorkflows table through OrmLite.
  /// </summary>
  [Alias("ColumnWorkflows")]
  [Schema("dbo")]
  public class TableColumnWorkflow : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The key property is Id but the column is ColWorkflowId, which AutoIncrement leaves for the
    /// database to fill.
    /// </summary>
    [Alias("ColWorkflowId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Status { get; set; }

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

    public string FormName { get; set; }

    /// <summary>
    /// ProjId is nullable, so a row may belong to no project, while Type always holds an int.
    /// </summary>
    public int? ProjId { get; set; }

    [Required]
    public int Type { get; set; }
  }
}
