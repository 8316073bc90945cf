/*
 * Request message for loading one test run by its integer id, sent with credentials.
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
    [XmlRoot(ElementName = "TestRuns_Load", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRuns)]
    public class TestRuns_Load : ILoadRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Declaration order and the alphabetical data contract order agree here
        /// (AuthenticationData, then TestRunId), so both serializers emit the same sequence. A
        /// missing id element leaves Id at 0.
        /// </summary>
        [XmlElement("TestRunId")]
        [DataMember(Name = "TestRunId")]
        public int Id { get; set; }
    }
}
