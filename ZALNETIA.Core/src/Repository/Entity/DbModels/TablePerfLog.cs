/*
 * Maps one performance log row: the app, project and task measured, the total and average response
 * times in seconds, and the logging user.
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
  /// Maps the dbo.PerfLogs table through OrmLite.
  /// </summary>
  [Alias("PerfLogs")]
  [Schema("dbo")]
  public class TablePerfLog : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("PerfLogId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    /// <summary>
    /// Compute leaves DateCreated out of OrmLite's INSERT, so the database supplies the time.
    /// </summary>
    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public string Task { get; set; }

    /// <summary>
    /// Both times are doubles in seconds. This class does not check that the average is consistent
    /// with the total.
    /// </summary>
    [Required]
    public double TotResponseInSecs { get; set; }

    [Required]
    public double AvgResponseInSecs { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
