/*
 * Maps rows of dbo.View_ReportScheduler to an OrmLite model for a scheduled report. Each row holds
 * the report reference, its parameters and frequency, its status and priority, last-run details,
 * and the addresses and text used to email results or errors.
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
  /// Maps the dbo.View_ReportScheduler view through OrmLite.
  /// </summary>
  [Alias("View_ReportScheduler")]
  [Schema("dbo")]
  public class ViewReportScheduler : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// With no Alias, the key column is named Id itself.
    /// </summary>
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Active { get; set; }

    public string Rerun { get; set; }

    public int? DeptId { get; set; }

    /// <summary>
    /// LastRun, ReportId and TimeLastRunInSec are typed as strings, so the caller must parse any
    /// date or number stored in them.
    /// </summary>
    public string LastRun { get; set; }

    public string ReportId { get; set; }

    public string AppCode { get; set; }

    public string RptName { get; set; }

    public string Parameters { get; set; }

    public string Frequency { get; set; }

    public string Status { get; set; }

    public string Priority { get; set; }

    public string TimeLastRunInSec { get; set; }

    public string EmailReportTo { get; set; }

    public string EmailErrorsTo { get; set; }

    public string EmailSubject { get; set; }

    public string EmailBody { get; set; }
  }
}
