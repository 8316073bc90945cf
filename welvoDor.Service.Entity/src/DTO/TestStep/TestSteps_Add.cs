/*
 * Carries the input of an add call for one TestStep: authentication data, the TestStep object and
 * an email alert choice as text, tagged with EntityCode.TestSteps. Order 0 to 2 fixes the data
 * contract sequence.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using ZALNETIA.Common.Constants;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestSteps_Add", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    [EntityCodeSpecificRequest(EntityCode.TestSteps)]
    public class TestSteps_Add: IAddRequest<Entity.DataObjects.TestStep>, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TestStep")]
        [DataMember(Name = "TestStep", Order = 1)]
        public Entity.DataObjects.TestStep SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// IgnoreDataMember keeps NewNotes out of DataContractSerializer output, but without
        /// XmlIgnore the XmlSerializer still reads and writes it as a NewNotes element.
        /// </summary>
        [IgnoreDataMember]
        public string NewNotes { get; set; }
    }
}
