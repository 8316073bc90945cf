/*
 * Authenticated request for one note, given an entity code and a note id, serialized under the
 * root element Notes_Get and answered by Notes_GetResponse.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Notes_Get", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_Get : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }

        /// <summary>
        /// With no Order set, DataContractSerializer writes members alphabetically. That gives
        /// AuthenticationData, EntityCode, NoteId, the same sequence Notes_Delete fixes explicitly.
        /// </summary>
        [XmlElement("NoteId")]
        [DataMember(Name = "NoteId")]
        public int NoteId { get; set; }
    }
}
