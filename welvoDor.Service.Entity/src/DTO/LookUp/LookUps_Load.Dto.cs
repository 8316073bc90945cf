/*
 * Authenticated request that asks for the lookups of one entity, serialized under the root element
 * LookUps_Load. LookUps_LoadResponse carries the matching reply.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.LookUp
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "LookUps_Load", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class LookUps_Load : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The entity is sent as plain text and nothing in this class checks it. When it is null,
        /// XmlSerializer omits the element.
        /// </summary>
        [XmlElement("Entity")]
        [DataMember(Name = "Entity")]
        public string Entity { get; set; }
    }
}
