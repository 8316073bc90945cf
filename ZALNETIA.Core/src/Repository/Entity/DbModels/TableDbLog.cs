/*
 * Maps one log entry in dbo.DbLogs: the user, app and project, severity code, description,
 * version, error source and number, and a creation time.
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
  /// Maps the dbo.DbLogs table through OrmLite.
  /// </summary>
  [Alias("DbLogs")]
  [Schema("dbo")]
  public class TableDbLog : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("DbLogId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int UserId { get; set; }

    public string AppCode { get; set; }

    public string SeverityCode { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Compute keeps DateCreated out of the generated INSERT, so the stored time comes from the
    /// database, not the caller.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    public string Version { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string ErrSource { get; set; }

    /// <summary>
    /// A required, non-nullable int, so an entry without an error number is stored as 0.
    /// </summary>
    [Required]
    public int ErrNumber { get; set; }
  }
}
