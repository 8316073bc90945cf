/*
 * Carries one row of the dbo.View_TestStatsByRelease view for OrmLite, keyed by release: title,
 * status, assignee name, last-run date and test set title, and a bug count.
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
  /// Maps the dbo.View_TestStatsByRelease view through OrmLite.
  /// </summary>
  [Alias("View_TestStatsByRelease")]
  [Schema("dbo")]
  public class ViewTestStatsByRelease : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// Alias maps the ReleaseId column to Id, so each instance stands for one release key and Id ==
    /// 9 is queried as ReleaseId = 9.
    /// </summary>
    [Alias("ReleaseId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string Title { get; set; }

    public string StatusCode { get; set; }

    public string AssignedToName { get; set; }

    /// <summary>
    /// LastRunDate and NbrBugs are nullable, so a null column reads as null rather than as a date
    /// or zero.
    /// </summary>
    public DateTime? LastRunDate { get; set; }

    public string LastRunTestSetTitle { get; set; }

    public int? NbrBugs { get; set; }
  }
}
