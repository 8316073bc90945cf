/*
 * Authenticated request for the list of notes attached to one record. The record is named by an
 * entity code and an integer key, and the request is serialized under the root element
 * Notes_GetList.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Note
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Notes_GetList", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Notes_GetList : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode")]
        public string EntityCode { get; set; }
        /// <summary>
        /// An absent FKId element leaves the property at 0, which this class does not tell apart
        /// from a real key of 0.
        /// </summary>
        [XmlElement("FKId")]
        [DataMember(Name = "FKId")]
        public int FKId { get; set; }
    }
}
