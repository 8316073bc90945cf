/*
 * Request with no members and no authentication data, serialized as an empty GetVersion element.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Version
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "GetVersion", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class GetVersion : IRequestDto
    {

    }
}
