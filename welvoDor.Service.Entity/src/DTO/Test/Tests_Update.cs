/*
 * Carries the input of an update call for one Test: authentication data, the changed Test object
 * and an email alert choice sent as a string. Its layout matches Tests_Add except that there is no
 * NewNotes member, and Order 0 to 2 keeps the DataContractSerializer output in the declared
 * sequence.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "Tests_Update", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class Tests_Update: IUpdateRequest<Entity.DataObjects.Test>, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("Test")]
        [DataMember(Name = "Test", Order = 1)]
        public Entity.DataObjects.Test SoapObj { get; set; }

        /// <summary>
        /// SendEmailAlert is text, not a bool, so its value passes through unparsed.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }
}
