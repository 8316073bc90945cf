/*
 * Guid-identified log row for connector activity, carrying a numeric level, message, details and
 * creation time, plus optional internal and external project, entity code and item ids.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;
  using ZALNETIA.Common.Domain.Interface;

  public class ConnectDbLog : IEntity, IIdentifiableEntity<Guid>, IHasDateCreatedOffset
  {
    public Guid Id { get; set; }
    /// <summary>
    /// Nullable, so a row can exist without a connect.
    /// </summary>
    public Guid? ConnectId { get; set; }
    public Guid? LinkedItemId { get; set; }
    public int LogLevel { get; set; }
    public string Message { get; set; }
    public DateTimeOffset DateCreated { get; set; }
    public string Details { get; set; }
    public int? InternalProjectId { get; set; }
    public string InternalEntityCode { get; set; }
    public string ExternalProject { get; set; }
    public string ExternalEntityCode { get; set; }
    public int? InternalId{ get; set; }
    public string ExternalId{ get; set; }
    public string SubEntityCode { get; set; }
  }
}
