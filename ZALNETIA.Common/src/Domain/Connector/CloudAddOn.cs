/*
 * Guid-identified entity holding a cloud add-on's key, client key, shared secret, server and
 * plugin version strings, base URL, product type, description, event type and OAuth client id.
 */
namespace ZALNETIA.Common.Domain.Connector
{
  using System;
  using ZALNETIA.Common.Contracts;

  public class CloudAddOn : IIdentifiableEntity<Guid>, IEntity
  {
    public Guid Id { get; set; }
    public string Key { get; set; }
    public string ClientKey { get; set; }
    public string SharedSecret { get; set; }
    public string ServerVersion { get; set; }
    public string PluginsVersion { get; set; }
    public string BaseUrl { get; set; }
    public string ProductType { get; set; }
    public string Description { get; set; }
    public string EventType { get; set; }
    public string OAuthClientId { get; set; }
  }
}
