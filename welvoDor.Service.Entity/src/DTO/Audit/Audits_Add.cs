/*
 * Defines the SOAP messages for adding an audit record and for loading audit records by a text
 * filter and ordering. Each request pairs AuthenticationData with its payload. Each member carries
 * both XmlElement and DataMember names, so the XML serializer and the data contract serializer
 * produce the same element names in the same namespace. The add reply has no members, and the load
 * reply wraps a sequence of audit records.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Audit
{
    /// <summary>
    /// Audit entries are sent under Order 0 and 1, fixing AuthenticationData before Audit on the
    /// wire.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Audits_Add", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class Audits_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// The DataObjects qualifier keeps this type name from colliding with the enclosing
        /// DTO.Audit namespace name.
        /// </summary>
        [XmlElement("Audit")]
        [DataMember(Name = "Audit", Order = 1)]
        public DataObjects.Audit Audit
        {
            get;
            set;
        }
    }

    /// <summary>
    /// With no members, the reply returns no key or other value for the added audit.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Audits_AddResponse : IResponseDto {}

    /// <summary>
    /// Takes filter and ordering as free strings plus an entity code as text, not the EntityCode
    /// enum.
    /// </summary>
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Audits_LoadElevated", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class Audits_LoadElevated : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        /// <summary>
        /// As a string, an unknown code deserializes without error, and an absent element leaves it
        /// null.
        /// </summary>
        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode", Order = 1)]
        public string EntityCode
        {
            get;
            set;
        }

        /// <summary>
        /// Where and OrderBy arrive unparsed. Order 2 and 3 put them after EntityCode, giving the
        /// sequence AuthenticationData, EntityCode, Where, OrderBy.
        /// </summary>
        [XmlElement("Where")]
        [DataMember(Name = "Where", Order = 2)]
        public string Where
        {
            get;
            set;
        }

        [XmlElement("OrderBy")]
        [DataMember(Name = "OrderBy", Order = 3)]
        public string OrderBy
        {
            get;
            set;
        }
    }


    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Audits_LoadElevatedResponse : IResponseDto
    {
        /// <summary>
        /// Returned as "Audits_LoadElevatedResult"; the sequence may be empty.
        /// </summary>
        [DataMember(Name = "Audits_LoadElevatedResult")]
        public IEnumerable<DataObjects.Audit> Result
        {
            get;
            set;
        }
    }
}
