/*
 * Maps one note attached to a record by FKId and EntityCode. It holds a type code, text, sequence
 * number, project, an ActionId Guid and audit columns.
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
  /// Maps the dbo.Notes table through OrmLite.
  /// </summary>
  [Alias("Notes")]
  [Schema("dbo")]
  public class TableNote : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    /// <summary>
    /// The column is named NotesId, in the plural, unlike the class name.
    /// </summary>
    [Alias("NotesId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    [Required]
    public int FKId { get; set; }

    public string EntityCode { get; set; }

    public string NotesTypeCode { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// Required and non-nullable, so an unset Seq is stored as 0.
    /// </summary>
    [Required]
    public int Seq { get; set; }

    public int? OriginalId { get; set; }

    [Compute]
    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateCreated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public DateTime DateUpdated { get; set; }

    [DoNotCopyToRecordset]
    [Required]
    public int UpdateUserId { get; set; }

    [Required]
    public int ProjectId { get; set; }

    /// <summary>
    /// A non-nullable Guid that this mapping does not generate, so the caller must assign it before
    /// insert.
    /// </summary>
    [Required]
    public Guid ActionId { get; set; }

    public string FormatVersion { get; set; }
  }
}
