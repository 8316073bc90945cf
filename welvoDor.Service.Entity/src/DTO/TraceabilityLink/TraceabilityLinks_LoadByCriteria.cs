/*
 * Request for a filtered, sorted page of TraceabilityLinks, laid out the same as
 * Tests_LoadByCriteria but with no entity code tag. The filter and sort travel as free text
 * strings, and Order 0 to 4 fixes the data contract element sequence.
 */
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [XmlSerializerFormat]
    [XmlRoot(ElementName = "TraceabilityLinks_LoadByCriteria", Namespace = "http://www.alvora.com/")]
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_LoadByCriteria : ILoadByCriteriaRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("Condition")]
        [DataMember(Name = "Condition", Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Name = "Sorting", Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// Both paging values are plain ints; leaving either element out makes it 0.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Name = "PageSize", Order = 3)]
        public int PageSize { get; set; }

        [XmlElement("PageNumber")]
        [DataMember(Name = "PageNumber", Order = 4)]
        public int PageNumber { get; set; }
    }
}
