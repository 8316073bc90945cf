/*
 * Request message for loading one test run result by its integer id, sent with credentials.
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
    [XmlRoot(ElementName = "TestRunResults_Load", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRunResults)]
    public class TestRunResults_Load : ILoadRequest
    {
        /// <summary>
        /// No Order is set, so DataContractSerializer emits AuthenticationData before
        /// TestRunResultId alphabetically, while XmlSerializer follows declaration order with the
        /// id first. An absent id element leaves Id at 0.
        /// </summary>
        [XmlElement("TestRunResultId")]
        [DataMember(Name = "TestRunResultId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
