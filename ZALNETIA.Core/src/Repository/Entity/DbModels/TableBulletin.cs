/*
 * Maps each row of dbo.Bulletins to an OrmLite entity keyed by BulletinId, with the usual Compute
 * and audit markers on the created, updated and user columns.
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
  /// Maps the dbo.Bulletins table through OrmLite.
  /// </summary>
  [Alias("Bulletins")]
  [Schema("dbo")]
  public class TableBulletin : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("BulletinId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public string AppCode { get; set; }

    public string GroupType { get; set; }

    /// <summary>
    /// GroupId is a required int while GroupType is free text, and this class enforces no link
    /// between the two.
    /// </summary>
    [Required]
    public int GroupId { get; set; }

    public string Description { get; set; }

    /// <summary>
    /// IsDisplayed is a string, not a bool, so callers compare its text.
    /// </summary>
    public string IsDisplayed { get; set; }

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
  }
}
