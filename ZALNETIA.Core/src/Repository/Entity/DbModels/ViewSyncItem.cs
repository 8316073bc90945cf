/*
 * Maps rows of dbo.View_SyncItems to an OrmLite model that pairs a local Id with an ExternalId, a
 * Url and an EntityCode under a project.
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
  /// Maps the dbo.View_SyncItems view through OrmLite.
  /// </summary>
  [Alias("View_SyncItems")]
  [Schema("dbo")]
  public class ViewSyncItem : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string ExternalId { get; set; }

    public string Url { get; set; }

    public string EntityCode { get; set; }

    /// <summary>
    /// Named ProjectId rather than ProjId as in the sibling models, and a plain int with no
    /// Required mark.
    /// </summary>
    public int ProjectId { get; set; }
  }
}
