/*
 * Request for the server properties, holding only the caller's authentication data. Unlike the
 * entity requests, it has no EntityCodeSpecificRequest attribute.
 */
namespace welvoDor.Service.Entity.DTO.ServerProperties
{
    using ZALNETIA.Common.Constants;
    using DataObjects;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [XmlSerializerFormat]
	[XmlRoot(ElementName = "ServerProperties_GetServerProperties", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class ServerProperties_GetServerProperties : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
