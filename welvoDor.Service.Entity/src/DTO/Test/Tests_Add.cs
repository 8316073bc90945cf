/*
 * Carries the input of an add call for one Test: the caller's authentication data, the Test object
 * itself, an email alert choice sent as text, and free notes. Each member is named twice, once
 * through XmlElement for XmlSerializer and once through DataMember for DataContractSerializer, so
 * a rename must touch both attributes to keep either format readable.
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
    [XmlRoot(ElementName = "Tests_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class Tests_Add: IAddRequest<Entity.DataObjects.Test>, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("Test")]
        [DataMember(Name = "Test", Order = 1)]
        public Entity.DataObjects.Test SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// Order 3 makes DataContractSerializer write NewNotes last, after SendEmailAlert.
        /// </summary>
        [XmlElement("NewNotes")]
        [DataMember(Name = "NewNotes", Order = 3)]
        public string NewNotes { get; set; }
    }
}
