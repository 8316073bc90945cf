/*
 * Request message for updating a test run, carrying credentials, the full run object and an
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

namespace welvoDor.Service.Entity.DTO.TestRun
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestRuns_Update", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRuns_Update : IUpdateRequest<DataObjects.TestRun>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The wire name is TestRun, not the property name. Editing the attribute strings changes
        /// the message; renaming the property does not.
        /// </summary>
        [XmlElement("TestRun")]
        [DataMember(Name = "TestRun", Order = 1)]
        public DataObjects.TestRun SoapObj { get; set; }

        /// <summary>
        /// Held as a string; nothing here converts it.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }
}
