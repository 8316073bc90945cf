/*
 * Defines a request message that pairs AuthenticationData with a DataObjects.DbLog, along with an
 * empty response type. The request has both XmlSerializer and DataContract attributes, so its
 * element names stay "AuthenticationData" and "DbLog" under either serializer.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.DbLog
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "DbLogs_Add", Namespace = "http://www.alvora.com/")]
	[DataContract(Namespace = "http://www.alvora.com/")]
    public class DbLogs_Add : IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData
        {
            get;
            set;
        }

        [XmlElement("DbLog")]
        [DataMember(Name = "DbLog")]
        public DataObjects.DbLog DbLog
        {
            get;
            set;
        }
    }

    /// <summary>
    /// Has no members, so a response serializes as an empty element and serves only as an
    /// IResponseDto.
    /// </summary>
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class DbLogs_AddResponse : IResponseDto {}
}
