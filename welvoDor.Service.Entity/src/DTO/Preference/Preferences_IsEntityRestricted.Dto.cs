/*
 * Authenticated request that asks whether an entity, given by name, is restricted, serialized
 * under the root element Preferences_IsEntityRestricted.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Preferences_IsEntityRestricted", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_IsEntityRestricted : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The entity is passed by name as text, not as an entity code like the Notes requests use.
        /// </summary>
        [XmlElement("EntityName")]
        [DataMember(Name = "EntityName")]
        public string EntityName { get; set; }
    }
}
