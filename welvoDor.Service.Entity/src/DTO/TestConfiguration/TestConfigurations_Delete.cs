/*
 * Request message for deleting one test configuration, identified by its integer id and sent with
 * credentials.
 */
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using ZALNETIA.Common.Constants;

namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TestConfigurations_Delete", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestConfigurations)]
    public class TestConfigurations_Delete : IDeleteRequest
    {
        /// <summary>
        /// No Order is set, so DataContractSerializer writes members alphabetically by wire name
        /// (AuthenticationData before TestConfigurationId), while XmlSerializer follows declaration
        /// order with the id first. A missing id element leaves Id at 0.
        /// </summary>
        [XmlElement("TestConfigurationId")]
        [DataMember(Name = "TestConfigurationId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
