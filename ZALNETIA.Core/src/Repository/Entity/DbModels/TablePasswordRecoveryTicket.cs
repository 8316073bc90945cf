/*
 * Maps a password recovery ticket keyed by a string TicketId. It holds the user's email, a UTC
 * creation time and a salt.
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
  /// Maps the dbo.PasswordRecoveryTickets table through OrmLite.
  /// </summary>
  [Alias("PasswordRecoveryTickets")]
  [Schema("dbo")]
  public class TablePasswordRecoveryTicket : IDbEntity, IHasId<string>, IIdentifiableEntity<string>
  {
    /// <summary>
    /// The string key has no AutoIncrement, so the caller supplies it on insert.
    /// </summary>
    [Alias("TicketId")]
    [PrimaryKey]
    [NotUpdatableField]
    public string Id { get; set; }

    public string UserEmail { get; set; }

    /// <summary>
    /// Kept in UTC, so compare it only with UTC times.
    /// </summary>
    public DateTime DateCreatedUtc { get; set; }

    public string Salt { get; set; }
  }
}
