/*
 * Request message for updating a test run result, carrying credentials, the full result object and
 * an email-alert setting. Element names are shared by both serializers, and Order fixes the data
 * contract sequence.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.DTO.TestRunResult
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestRunResults_Update", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRunResults)]
    public class TestRunResults_Update : IUpdateRequest<DataObjects.TestRunResult>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The wire name TestRunResult comes only from these attributes. Renaming the property does
        /// not change the message, but editing the strings does.
        /// </summary>
        [XmlElement("TestRunResult")]
        [DataMember(Name = "TestRunResult", Order = 1)]
        public DataObjects.TestRunResult SoapObj { get; set; }

        /// <summary>
        /// Held as a string; nothing here converts it.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }
}
