/*
 * Request message for loading the test run items that match a filter, with sorting and paging.
 * Element names are shared by both serializers, and Order keeps the data contract sequence the
 * same as the declaration order.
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
    [XmlRoot(ElementName = "TestRunItems_LoadByCriteria", Namespace = "http://www.vendor.example/")]
    [DataContract(Namespace = "http://www.vendor.example/")]
    [EntityCodeSpecificRequest(EntityCode.TestRunItems)]
    public class TestRunItems_LoadByCriteria : ILoadByCriteriaRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// Condition and Sorting are plain strings carried through unchanged. When an element is
        /// absent, the property is null.
        /// </summary>
        [XmlElement("Condition")]
        [DataMember(Name = "Condition", Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Name = "Sorting", Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// PageSize and PageNumber stay 0 when their elements are missing, and nothing here checks
        /// their range.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Name = "PageSize", Order = 3)]
        public int PageSize { get; set; }

        [XmlElement("PageNumber")]
        [DataMember(Name = "PageNumber", Order = 4)]
        public int PageNumber { get; set; }
    }
}
