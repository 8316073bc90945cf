/*
 * String-keyed recovery ticket holding a user email, UTC creation time and salt, where Token reads
 * and writes the same value as Id.
 */
namespace ZALNETIA.Common.Domain.Security
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class RecoveryTicket : IEntity, IIdentifiableEntity<string>
  {
    public string Token { get{ return Id; } set { Id = value;} }
    public string UserEmail { get; set; }
    public DateTime DateCreatedUtc { get; set; }
    public string Salt { get; set; }
    public string Id { get ; set ; }
  }
}
