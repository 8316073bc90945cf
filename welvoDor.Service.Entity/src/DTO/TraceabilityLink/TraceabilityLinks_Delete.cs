/*
 * Request to delete a TraceabilityLink, sent with authentication data. The link is identified by a
 * whole TraceabilityLink object, not by an integer id as in the Test deletes.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TraceabilityLinks_Delete", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_Delete : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TraceabilityLink")]
        [DataMember(Name = "TraceabilityLink")]
        public Entity.DataObjects.TraceabilityLink TraceabilityLink { get; set; }
    }
}
