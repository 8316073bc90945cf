/*
 * Maps one previous password entry per row, tied to a UserId, with its creation time and the
 * updating user.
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
  /// Maps the dbo.PasswordHistory table through OrmLite.
  /// </summary>
  [Alias("PasswordHistory")]
  [Schema("dbo")]
  public class TablePasswordHistory : IDbEntity, IHasId<int>, IIdentifiableEntity<int>
  {
    [Alias("PasswordHistoryId")]
    [AutoIncrement]
    [PrimaryKey]
    [Required]
    [NotUpdatableField]
    public int Id { get; set; }

    public int UserId { get; set; }

    public string Password { get; set; }

    /// <summary>
    /// DateCreated has no Compute marker here. It and UpdateUserId are written from these
    /// properties on insert, so the caller must set both.
    /// </summary>
    public DateTime DateCreated { get; set; }

    public int UpdateUserId { get; set; }
  }
}
