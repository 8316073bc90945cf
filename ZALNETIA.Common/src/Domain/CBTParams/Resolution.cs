/*
 * Serializable resolution entry holding only its name, under key name.
 */
namespace ZALNETIA.Common.Domain.CBTParams
{
  using System.Runtime.Serialization;

  [DataContract]
  public class Resolution
  {
    [DataMember(Name = "name")]
    public string Name { get; set; }
  }
}
