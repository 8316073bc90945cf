/*
 * Request message for loading one test run item by its integer id, sent with credentials.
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
    [XmlRoot(ElementName = "TestRunItems_Load", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRunItems)]
    public class TestRunItems_Load : ILoadRequest
    {
        /// <summary>
        /// With no Order set, DataContractSerializer writes AuthenticationData before TestRunItemId
        /// by alphabetical order, while XmlSerializer keeps declaration order with the id first. A
        /// missing id element leaves Id at 0.
        /// </summary>
        [XmlElement("TestRunItemId")]
        [DataMember(Name = "TestRunItemId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
