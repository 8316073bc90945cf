/*
 * Request to add one TraceabilityLink, sent with authentication data. Unlike the Test and User
 * requests it carries no EntityCodeSpecificRequest tag, and neither member sets Order, so
 * DataContractSerializer writes them alphabetically.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TraceabilityLinks_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TraceabilityLink")]
        [DataMember(Name = "TraceabilityLink")]
        public Entity.DataObjects.TraceabilityLink TraceabilityLink { get; set; }
    }
}
