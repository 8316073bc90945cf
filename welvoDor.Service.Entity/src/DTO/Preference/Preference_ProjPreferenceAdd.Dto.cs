/*
 * Authenticated request that adds a project preference object, serialized under the root element
 * Preferences_ProjPreferenceAdd. Its reply returns an integer.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Preferences_ProjPreferenceAdd", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_ProjPreferenceAdd : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
        /// <summary>
        /// The type is qualified because a bare Preference inside this namespace binds to the
        /// enclosing Preference namespace.
        /// </summary>
        [XmlElement("Preference")]
        [DataMember(Name = "Preference")]
        public DataObjects.Preference Preference { get; set; }
    }
}
