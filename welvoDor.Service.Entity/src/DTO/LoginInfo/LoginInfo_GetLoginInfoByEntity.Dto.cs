/*
 * Request body for a login lookup scoped to one entity. It carries the same three fields as
 * GetLoginInfo plus an EntityCode, and both XmlSerializer and DataContractSerializer read it.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.LoginInfo
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "GetLoginInfoByEntity", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]

    public class GetLoginInfoByEntity : IRequestDto
    {

        /// <summary>
        /// The explicit Order values 0 to 3 keep the declared sequence on the wire. Without them
        /// DataContractSerializer would sort alphabetically and write AppCode, Email, EntityCode,
        /// Password, putting EntityCode before Password.
        /// </summary>
        [XmlElement("AppCode")]
        [DataMember(Name = "AppCode", Order = 0)]
        public string AppCode { get; set; }
        [XmlElement("Email")]
        [DataMember(Name = "Email", Order = 1)]
        public string Email { get; set; }
        [XmlElement("Password")]
        [DataMember(Name = "Password", Order = 2)]
        public string Password { get; set; }

        [XmlElement("EntityCode")]
        [DataMember(Name = "EntityCode", Order = 3)]
        public string EntityCode { get; set; }
    }
}
