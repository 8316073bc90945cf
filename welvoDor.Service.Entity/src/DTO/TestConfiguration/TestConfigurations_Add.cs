/*
 * Describes the request message for adding one test configuration: credentials, the configuration
 * object, an email-alert setting and new notes. Each property has the same element name under
 * XmlElement and DataMember, so the wire shape matches under XmlSerializer and
 * DataContractSerializer. The Order values make the data contract sequence follow the declaration
 * order.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestConfigurations_Add", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurations_Add : IAddRequest<DataObjects.TestConfiguration>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Only the attribute strings set the element name TestConfiguration. Renaming the property
        /// leaves the message unchanged, but editing these strings changes it.
        /// </summary>
        [XmlElement("TestConfiguration")]
        [DataMember(Name = "TestConfiguration", Order = 1)]
        public DataObjects.TestConfiguration SoapObj { get; set; }

        /// <summary>
        /// Kept as a string; nothing here converts it to a flag.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        [XmlElement("NewNotes")]
        [DataMember(Name = "NewNotes", Order = 3)]
        public string NewNotes { get; set; }
    }
}
