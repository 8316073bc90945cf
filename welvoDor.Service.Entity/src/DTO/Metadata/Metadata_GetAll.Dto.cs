/*
 * Authenticated request for the grid metadata of a form, serialized under the root element
 * EntityMetadata_GetAll.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Metadata
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "EntityMetadata_GetAll", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class EntityMetadata_GetAll : IAuthenticationRequest
    {
        /// <summary>
        /// Unlike the other requests, these wire names start in lower case. XML names are
        /// case-sensitive, so a caller sending AuthenticationData or FormName would leave both
        /// properties unset.
        /// </summary>
        [XmlElement("authenticationData")]
        [DataMember(Name = "authenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("formName")]
        [DataMember(Name = "formName")]
        public string FormName { get; set; }

    }
}
