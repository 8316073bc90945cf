/*
 * Guid-identified link pairing an internal integer id with a foreign string id under one connect,
 * with a sub-entity code and last sync time.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class IntegrationLink : IEntity, IIdentifiableEntity<Guid>
  {
    public Guid Id { get; set; }
    public Guid ConnectId { get; set; }
    public int InternalId { get; set; }
    public string ForeignId { get; set; }
    public DateTimeOffset LastSyncTime { get; set; }
    public string SubEntityCode { get; set; }
  }
}
