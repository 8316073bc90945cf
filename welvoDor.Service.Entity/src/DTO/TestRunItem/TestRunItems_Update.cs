/*
 * Request message for updating a test run item, carrying credentials, the full item object and an
 * email-alert setting. Element names are shared by both serializers, and Order fixes the data
 * contract sequence.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.DTO.TestRunItem
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestRunItems_Update", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRunItems)]
    public class TestRunItems_Update : IUpdateRequest<DataObjects.TestRunItem>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The element is named TestRunItem by the attributes alone. Renaming the property leaves
        /// the message unchanged, but editing these strings changes it.
        /// </summary>
        [XmlElement("TestRunItem")]
        [DataMember(Name = "TestRunItem", Order = 1)]
        public DataObjects.TestRunItem SoapObj { get; set; }

        /// <summary>
        /// Kept as a string; nothing here converts it.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }
}
