/*
 * Holds an integration secret and a list of keys, each paired with its integration's Guid.
 */
namespace ZALNETIA.Common.Domain.Integrations
{
  using System;

  public class IntegrationSettings
  {
    public string Secret { get; set; }
  }

  public class IntegrationKey
  {
    public Guid IntegrationId { get; set; }
    public string Key { get; set; }
  }
  public class IntegrationKeys
  {
    /// <summary>
    /// Starts Data as an empty list so callers can add without a null check.
    /// </summary>
    public IntegrationKeys()
    {
      Data = new System.Collections.Generic.List<IntegrationKey>();
    }

    public System.Collections.Generic.List<IntegrationKey> Data { get; set; }
  }
}
