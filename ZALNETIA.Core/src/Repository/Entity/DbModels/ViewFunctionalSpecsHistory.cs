/*
 * Maps rows of dbo.View_FunctionalSpecsHistory keyed by a Guid Id; each row holds a column name
 * with old and new text values for the record FKId, plus ActionId, Operation, user and creation
 * time.
 */
using System;
using System.ComponentModel.DataAnnotations;
using ServiceStack.DataAnnotations;
using ServiceStack.DesignPatterns.Model;
using ZALNETIA.Common.Contracts;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.Entity.Attributes;
using ZALNETIA.Core.Repository.Entity.Interfaces;

namespace ZALNETIA.Core.Repository.Entity.DbModels
{
  [Schema("dbo")]
  [Alias("View_FunctionalSpecsHistory")]
  public class ViewFunctionalSpecsHistory : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    [Alias("Id"), NotUpdatableField, Required, PrimaryKey]
    public Guid Id { get; set; } = default!;

    [Required]
    public Guid ActionId { get; set; } = default!;

    [Required]
    public int FKId { get; set; }

    public String? ColName { get; set; }

    public String? OldValue { get; set; }

    public String? NewValue { get; set; }

    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    /// <summary>
    /// Compute means OrmLite never writes DateCreated and only reads it back.
    /// </summary>
    [Compute, DoNotCopyToRecordset, Required]
    public DateTime DateCreated { get; set; }

    [NotUpdatableField, Required]
    public String Operation { get; set; } = default!;
  }
}
