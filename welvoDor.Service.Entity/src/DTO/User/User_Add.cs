/*
 * Request to create one User, sent with authentication data and tagged with EntityCode.Users.
 * Neither member sets Order, so DataContractSerializer writes AuthenticationData before User.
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
    [XmlRoot(ElementName = "User_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Users)]
    public class User_Add: IAuthenticationRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("User")]
        [DataMember(Name = "User")]
        public DataObjects.User User { get; set; } 
    }
}
