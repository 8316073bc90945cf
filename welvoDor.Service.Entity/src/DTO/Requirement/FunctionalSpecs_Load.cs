/*
 * Request to load one functional spec by integer id, with authentication data. It is tagged with
 * EntityCode.Requirement.
 */
namespace welvoDor.Service.Entity.DTO.Requirement
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [EntityCodeSpecificRequest(EntityCode.Requirement)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "FunctionalSpecs_Load", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_Load : ILoadRequest
    {
        /// <summary>
        /// This is serialized as FunctionalSpecId, and stays 0 when the element is absent.
        /// </summary>
        [XmlElement("FunctionalSpecId")]
        [DataMember(Name = "FunctionalSpecId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
