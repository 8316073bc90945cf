/*
 * Request to fetch TraceabilityLinks for one record, given as an entity code string and an integer
 * key. Order 0 to 2 keeps the data contract sequence as declared.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TraceabilityLinks_Load", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_Load: IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode", Order = 1)]
        public string EntityCode { get; set; }

        /// <summary>
        /// FKId is a plain int, so an omitted element arrives as 0.
        /// </summary>
        [XmlElement("FKId")]
        [DataMember(Name = "FKId", Order = 2)]
        public int FKId { get; set; }
    }
}
