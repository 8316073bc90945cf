/*
 * Declares the OrmLite row type for dbo.TimeInStatusDurations. Each row records a StatusCode for
 * one entity, picked out by the EntityType and EntityId pair, from DateStart to an optional
 * DateEnd within a project.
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
  /// Maps the dbo.TimeInStatusDurations table through OrmLite.
  /// </summary>
  [Alias("TimeInStatusDurations")]
  [Schema("dbo")]
  public class TableTimeInStatusDuration : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    /// <summary>
    /// The Guid key has no AutoIncrement and nothing here generates it, so the caller must assign
    /// it before an insert.
    /// </summary>
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public Guid Id { get; set; }

    [Required]
    public int EntityType { get; set; }

    [Required]
    public int EntityId { get; set; }

    public string StatusCode { get; set; }

    [Required]
    public DateTime DateStart { get; set; }

    /// <summary>
    /// DateEnd is nullable, so a row can be saved with a start and no end yet.
    /// </summary>
    public DateTime? DateEnd { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
