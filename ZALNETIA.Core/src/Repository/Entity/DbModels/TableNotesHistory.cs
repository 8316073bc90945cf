/*
 * Records one change to a note as old and new text, grouped by ActionId and linked through FKId.
 * It has a Guid key and an optional UpdateUserId.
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
  /// Maps the dbo.NotesHistory table through OrmLite.
  /// </summary>
  [Alias("NotesHistory")]
  [Schema("dbo")]
  public class TableNotesHistory : IDbEntity, IHasId<Guid>, IIdentifiableEntity<Guid>
  {
    /// <summary>
    /// No AutoIncrement, so each history row needs a Guid set by the caller before insert.
    /// </summary>
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public Guid Id { get; set; }

    [Required]
    public Guid ActionId { get; set; }

    [Required]
    public int FKId { get; set; }

    public string OldValue { get; set; }

    public string NewValue { get; set; }

    /// <summary>
    /// Nullable, so a change can be recorded without a user.
    /// </summary>
    [DoNotCopyToRecordset]
    public int? UpdateUserId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    public string FormatVersion { get; set; }
  }
}
