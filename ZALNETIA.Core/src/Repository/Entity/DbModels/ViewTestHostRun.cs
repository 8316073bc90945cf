/*
 * Carries one row of the dbo.View_TestHostRuns view for OrmLite: an Id read from a column of the
 * same name (there is no Alias), its project, and a nullable run count.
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
  /// Maps the dbo.View_TestHostRuns view through OrmLite.
  /// </summary>
  [Alias("View_TestHostRuns")]
  [Schema("dbo")]
  public class ViewTestHostRun : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int ProjId { get; set; }

    /// <summary>
    /// NbrRuns is int?, so a row can report null instead of zero.
    /// </summary>
    public int? NbrRuns { get; set; }
  }
}
