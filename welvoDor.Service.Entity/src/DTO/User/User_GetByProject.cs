/*
 * Request for users that carries only authentication data and is tagged with EntityCode.Users.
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
    [XmlRoot(ElementName = "User_GetByProject", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Users)]
    public class User_GetByProject: IAuthenticationRequest
    {
        /// <summary>
        /// Both serializers expect the element name authData here, not AuthenticationData as in the
        /// other requests.
        /// </summary>
        [XmlElement("authData")]
        [DataMember(Name = "authData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
