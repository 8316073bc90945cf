/*
 * Authenticated request that sends one lookup record for a named entity, serialized under the root
 * element LookUps_Update, whose reply is the empty LookUps_UpdateResponse.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.LookUp
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "LookUps_Update", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class LookUps_Update : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
        [XmlElement("Entity")]
        [DataMember(Name = "Entity")]
        public string Entity { get; set; }
        /// <summary>
        /// The type is qualified because, inside this namespace, a bare LookUp binds to the
        /// enclosing LookUp namespace and not to the data object.
        /// </summary>
        [XmlElement("LookUp")]
        [DataMember(Name = "LookUp")]
        public DataObjects.LookUp LookUp { get; set; }
    }
}
