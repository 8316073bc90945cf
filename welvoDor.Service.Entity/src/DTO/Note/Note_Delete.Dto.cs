/*
 * Authenticated request that deletes a note, identified by an entity code and a note id, under the
 * root element Notes_Delete.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Notes_Delete", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_Delete : IAuthenticationRequest
    {
        /// <summary>
        /// Order 0 to 2 fixes the sequence AuthenticationData, EntityCode, NoteId; this matches
        /// alphabetical order today, but it stays fixed if members are renamed.
        /// </summary>
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode", Order = 1)]
        public string EntityCode { get; set; }

        /// <summary>
        /// An int is never null, so if the element is absent the property keeps its default of 0
        /// instead of signalling a missing id.
        /// </summary>
        [XmlElement("NoteId")]
        [DataMember(Name = "NoteId", Order = 2)]
        public int NoteId { get; set; }
    }
}
