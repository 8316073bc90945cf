/*
 * Maps dbo.BugsHistory by its Guid key only, so through this entity OrmLite selects, inserts and
 * updates just that one column.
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
  /// Maps the dbo.BugsHistory table through OrmLite.
  /// </summary>
  [Alias("BugsHistory")]
  [Schema("dbo")]
  public class TableBugsHistory : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    /// <summary>
    /// There is no AutoIncrement here, so the caller must set each new row's Guid.
    /// </summary>
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public Guid Id { get; set; }
  }
}
