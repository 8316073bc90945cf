/*
 * Authenticated request that looks up a project preference by its code, serialized under the root
 * element Preferences_GetProjPreferenceByCode.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Preference
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Preferences_GetProjPreferenceByCode", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Preferences_GetProjPreferenceByCode : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
        /// <summary>
        /// The same Code element name is used by the delete request, so both operations identify a
        /// preference the same way.
        /// </summary>
        [XmlElement("Code")]
        [DataMember(Name = "Code")]
        public string Code { get; set; }
    }
}
