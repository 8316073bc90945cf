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
  /// Maps the dbo.DashboardPageItems table through OrmLite.
  /// </summary>
  [Alias("DashboardPageItems")]
  [Schema("dbo")]
  public class TableDashboardPageItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("DashboardPageItemId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }
  }
}
