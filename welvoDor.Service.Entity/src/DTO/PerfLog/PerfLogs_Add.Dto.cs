/*
 * Authenticated request that adds one performance log entry, serialized under the root element
 * PerfLogs_Add. Its reply is the empty PerfLogs_AddResponse.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.PerfLog
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "PerfLogs_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class PerfLogs_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The qualification is needed because a bare PerfLog here would bind to the enclosing
        /// PerfLog namespace rather than the data object.
        /// </summary>
        [XmlElement("PerfLog")]
        [DataMember(Name = "PerfLog")]
        public DataObjects.PerfLog PerfLog { get; set; }
    }
}
