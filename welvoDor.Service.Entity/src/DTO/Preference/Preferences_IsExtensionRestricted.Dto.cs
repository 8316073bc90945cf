/*
 * Authenticated request that asks whether an extension, given by name, is restricted, serialized
 * under the root element Preferences_IsExtensionRestricted.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Preferences_IsExtensionRestricted", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_IsExtensionRestricted : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Sent as text under the element ExtensionName; this class does not check or normalise the
        /// value.
        /// </summary>
        [XmlElement("ExtensionName")]
        [DataMember(Name = "ExtensionName")]
        public string ExtensionName { get; set; }
    }
}
