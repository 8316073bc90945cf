/*
 * Request to load a page of functional specs. It carries authentication data, condition and
 * sorting strings, and paging numbers, with Order 0 to 4 fixing the element sequence. Its members
 * match the release criteria request one for one.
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
	[XmlRoot(ElementName = "FunctionalSpecs_LoadByCriteria", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class FunctionalSpecs_LoadByCriteria : ILoadByCriteriaRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Sent as text, and null when omitted.
        /// </summary>
        [XmlElement("Condition")]
        [DataMember(Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// An int, so it is 0 when the element is omitted.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Order = 3)]
        public int PageSize { get; set; }

        /// <summary>
        /// This also defaults to 0 if not sent.
        /// </summary>
        [XmlElement("PageNumber")]
        [DataMember(Order = 4)]
        public int PageNumber { get; set; }
    }
}
