/*
 * Request for a user's integer id given an email address, sent with authentication data.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.User
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "User_GetIdByEmail", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Users)]
    public class User_GetIdByEmail: IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Without Order, DataContractSerializer writes AuthenticationData before Email; a missing
        /// Email stays null.
        /// </summary>
        [XmlElement("Email")]
        [DataMember(Name = "Email")]
        public string Email { get; set; }
    }
}
