/*
 * Request to load a page of releases. It carries authentication data, a condition string, a
 * sorting string and paging numbers. Order values 0 to 4 fix the element sequence under
 * DataContractSerializer.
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
	[XmlRoot(ElementName = "Releases_LoadByCriteria", Namespace = "http://www.testsuite.example/")]
    [DataContract(Namespace = "http://www.testsuite.example/")]
    public class Releases_LoadByCriteria : ILoadByCriteriaRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Passed as plain text, and null when the element is absent.
        /// </summary>
        [XmlElement("Condition")]
        [DataMember(Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// This is an int, so a missing element leaves it at 0.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Order = 3)]
        public int PageSize { get; set; }

        /// <summary>
        /// Like PageSize, this defaults to 0 when not sent.
        /// </summary>
        [XmlElement("PageNumber")]
        [DataMember(Order = 4)]
        public int PageNumber { get; set; }
    }
}
