/*
 * Maps each row of dbo.CrView to an OrmLite entity keyed by CrViewId, holding report and user
 * fields, a token, a run date, a public flag and an optional department. It has no audit or
 * Compute fields, so OrmLite writes every property except the key as it is set.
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
  /// Maps the dbo.CrView table through OrmLite.
  /// </summary>
  [Alias("CrView")]
  [Schema("dbo")]
  public class TableCrView : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("CrViewId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string RptName { get; set; }

    public string RptSource { get; set; }

    public string AppCode { get; set; }

    public string UserName { get; set; }

    public string UserEmail { get; set; }

    public int? UserId { get; set; }

    public int? PersonLoginId { get; set; }

    public string Token { get; set; }

    public DateTime? DateRuns { get; set; }

    /// <summary>
    /// IsPublic is a non-nullable bool, so an unset value is written as false.
    /// </summary>
    public bool IsPublic { get; set; }

    public int? DeptId { get; set; }
  }
}
