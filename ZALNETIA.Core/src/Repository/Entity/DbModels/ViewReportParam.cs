/*
 * Maps rows of dbo.View_ReportParams to an OrmLite model that exposes only the RptParamId key, as
 * Id. Reads through it therefore bring back nothing but that key.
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
  /// Maps the dbo.View_ReportParams view through OrmLite.
  /// </summary>
  [Alias("View_ReportParams")]
  [Schema("dbo")]
  public class ViewReportParam : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("RptParamId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }
  }
}
