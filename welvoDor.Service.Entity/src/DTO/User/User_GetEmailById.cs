/*
 * Request for a user's email address given the integer user id, sent with authentication data.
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
    [XmlRoot(ElementName = "User_GetEmailById", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Users)]
    public class User_GetEmailById: IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Without Order, DataContractSerializer writes AuthenticationData before UserId; a missing
        /// UserId leaves it at 0.
        /// </summary>
        [XmlElement("UserId")]
        [DataMember(Name = "UserId")]
        public int UserId { get; set; }
    }
}
