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
  /// Maps the dbo.View_LinkedItemsWithInfo view through OrmLite.
  /// </summary>
  [Alias("View_LinkedItemsWithInfo")]
  [Schema("dbo")]
  public class ViewLinkedItemsWithInfo : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("LinkId")]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int ProjId { get; set; }
  }
}
