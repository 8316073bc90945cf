/*
 * Request to load one release by its integer id, sent with the caller's authentication data. It
 * has the same shape as the release delete request.
 */
namespace welvoDor.Service.Entity.DTO.Release
{
    using ZALNETIA.Common.Constants;
    using welvoDor.Service.Entity.Common.Attributes;
    using System.Runtime.Serialization;
    using System.ServiceModel;
    using System.Xml.Serialization;
    using welvoDor.Service.Entity.Common.DataObjects;
    using welvoDor.Service.Entity.Common.DTO.Interfaces;

    [EntityCodeSpecificRequest(EntityCode.Release)]
	[XmlSerializerFormat]
	[XmlRoot(ElementName = "Releases_Load", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_Load : ILoadRequest
    {
        /// <summary>
        /// This is serialized as ReleaseId. If the element is absent, the int stays 0.
        /// </summary>
        [XmlElement("ReleaseId")]
        [DataMember(Name = "ReleaseId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember]
        public AuthenticationData AuthenticationData { get; set; }
    }
}
