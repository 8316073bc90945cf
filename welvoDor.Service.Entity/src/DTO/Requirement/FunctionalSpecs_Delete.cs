/*
 * Request to delete one functional spec by integer id, with the caller's authentication data. Like
 * the other spec requests, it is tagged with EntityCode.Requirement.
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
	[XmlRoot(ElementName = "FunctionalSpecs_Delete", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_Delete : IDeleteRequest
    {
        /// <summary>
        /// On the wire this is FunctionalSpecId. Without Order, members are written alphabetically,
        /// so AuthenticationData comes first.
        /// </summary>
        [XmlElement("FunctionalSpecId")]
        [DataMember(Name = "FunctionalSpecId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
