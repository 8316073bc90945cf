/*
 * Authenticated request that adds one note, serialized under the root element Notes_Add. Its
 * reply, Notes_AddResponse, returns an integer result.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Notes_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Qualified with DataObjects so that it names the data object, not the containing DTO
        /// namespace.
        /// </summary>
        [XmlElement("Notes")]
        [DataMember(Name = "Notes")]
        public DataObjects.Notes Notes { get; set; }
    }
}
