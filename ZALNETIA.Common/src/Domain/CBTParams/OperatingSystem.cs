/*
 * Serializable operating system entry that also implements IEntity, nesting arrays of Browser and
 * Resolution entries under the keys browsers and resolutions.
 */
namespace ZALNETIA.Common.Domain.CBTParams
{
  using System;
  using System.Runtime.Serialization;
  using ZALNETIA.Common.Contracts;

  [DataContract]
  public class OperatingSystem : IEntity
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "api_name")]
    public string ApiName { get; set; }

    [DataMember(Name = "browsers")]
    public Browser[] Browsers { get; set; }

    [DataMember(Name = "resolutions")]
    public Resolution[] Resolutions { get; set; }

    [DataMember(Name = "device")]
    public string Device { get; set; }
  }
}
