/*
 * Authenticated request that sends a changed note, serialized under the root element Notes_Update.
 * Its reply, Notes_UpdateResponse, returns a note object.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Notes_Update", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_Update : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
        /// <summary>
        /// The element and property are named Note in the singular, while the type is Notes;
        /// callers must send the element as Note.
        /// </summary>
        [XmlElement("Note")]
        [DataMember(Name = "Note")]
        public DataObjects.Notes Note { get; set; }
    }
}
