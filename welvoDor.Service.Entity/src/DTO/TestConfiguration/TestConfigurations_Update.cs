/*
 * Request body for updating a test configuration. It carries authentication data, the
 * configuration and an email-alert value. Unlike the release and spec update requests, it sets
 * Order 0 to 2, which fixes the element sequence explicitly.
 */
namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;
    using welvoDor.Service.Entity.DataObjects;

    [EntityCodeSpecificRequest(EntityCode.TestConfiguration)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "TestConfigurations_Update", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class TestConfigurations_Update : IUpdateRequest<TestConfiguration>, IAuthenticationRequest, IHasSendEmailAlertRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The property is SoapObj, but both serializers name it TestConfiguration.
        /// </summary>
        [XmlElement("TestConfiguration")]
        [DataMember(Name = "TestConfiguration", Order = 1)]
        public TestConfiguration SoapObj { get; set; }

        /// <summary>
        /// Being a string, this takes any text without conversion to a boolean.
        /// </summary>
        [XmlElement("SendEmailAlert")]
        [DataMember(Order = 2)]
        public string SendEmailAlert { get; set; }
    }
}
