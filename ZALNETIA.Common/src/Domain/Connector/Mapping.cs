/*
 * Guid-identified named mapping owned by a connect, with description, last update time and
 * updating user; MappingItem rows point back to it through MappingId.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class Mapping : IEntity, IIdentifiableEntity<Guid>, IHasDateUpdated
  {
    public Guid Id { get; set; }
    public Guid ConnectId { get; set; }
    public string Name { get; set; }
    public string Description { get; set; }
    public DateTime DateUpdated { get; set; }
    public int UpdateUserId { get; set; }
  }
}
