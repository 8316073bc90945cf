/*
 * Request body for a login lookup that carries an application code, an email and a password.
 * XmlSerializer reads it under the root element GetLoginInfo, and DataContractSerializer reads it
 * too.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.LoginInfo
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "GetLoginInfo", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]

    public class GetLoginInfo : IRequestDto
    {

        /// <summary>
        /// No Order is set, so DataContractSerializer writes these members alphabetically (AppCode,
        /// Email, Password), which here matches the declared order.
        /// </summary>
        [XmlElement("AppCode")]
        [DataMember(Name = "AppCode")]
        public string AppCode { get; set; }
        [XmlElement("Email")]
        [DataMember(Name = "Email")]
        public string Email { get; set; }
        [XmlElement("Password")]
        [DataMember(Name = "Password")]
        public string Password { get; set; }
    }
}
