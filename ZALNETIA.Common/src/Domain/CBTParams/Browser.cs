/*
 * Serializable browser entry whose two properties bind to the wire keys name and api_name.
 */
namespace ZALNETIA.Common.Domain.CBTParams
{
  using System.Runtime.Serialization;

  [DataContract]
  public class Browser
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }

    [DataMember(Name = "api_name")]
    public string ApiName { get; set; }
  }
}
