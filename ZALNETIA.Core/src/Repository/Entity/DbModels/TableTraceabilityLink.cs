/*
 * Declares the OrmLite row type for dbo.TraceabilityLinks. A row links two records, each given by
 * an entity code and an id (EntityCode1 with FKId1, EntityCode2 with FKId2). It holds owner and
 * assignee ids for both sides of the link, along with a title, status and active flag. Unlike most
 * tables in this folder it has no DateCreated column.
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
  /// Maps the dbo.TraceabilityLinks table through OrmLite.
  /// </summary>
  [Alias("TraceabilityLinks")]
  [Schema("dbo")]
  public class TableTraceabilityLink : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("LinkId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string LinkType { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    public string Status { get; set; }

    public string Title { get; set; }

    /// <summary>
    /// IsActive is a bool here, while other models in this folder keep their IsActive flags as
    /// strings.
    /// </summary>
    [Required]
    public bool IsActive { get; set; }

    /// <summary>
    /// Each side of the link has its own nullable owner and assignee id, so either may be null
    /// independently.
    /// </summary>
    public int? OwnerUserId { get; set; }

    public int? LinkedOwnerUserId { get; set; }

    public int? AssigneeUserId { get; set; }

    public int? LinkedAssigneeUserId { get; set; }

    [Required]
    public int ProjId { get; set; }

    public string EntityCode1 { get; set; }

    /// <summary>
    /// FKId1 and FKId2 are Required ints, and an unset one stores 0 rather than NULL.
    /// </summary>
    [Required]
    public int FKId1 { get; set; }

    public string EntityCode2 { get; set; }

    [Required]
    public int FKId2 { get; set; }
  }
}
