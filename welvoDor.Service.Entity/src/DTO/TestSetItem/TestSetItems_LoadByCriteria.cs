/*
 * Defines a filtered, paged query for test set items and the reply that returns the matching
 * entities as a sequence. The request carries credentials, a condition string, a sorting string, a
 * page size and a page number. Order values 0 to 4 give the data-contract serializer the same
 * element sequence that XmlSerializer takes from declaration order. The TestSetItemEntity alias
 * stops the bare name TestSetItem from resolving to the enclosing namespace.
 */
#region USING DIRECTIVES

using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using System.Xml.Serialization;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;
using TestSetItemEntity = welvoDor.Service.Entity.DataObjects.TestSetItem;

#endregion

namespace welvoDor.Service.Entity.DTO.TestSetItem
{
    [XmlRoot(ElementName = "TestSetItems_LoadByCriteria", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSetItem)]
    [XmlSerializerFormat]
    public class TestSetItems_LoadByCriteria : ILoadByCriteriaRequest
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The condition is a plain string with no checks here, and an omitted element leaves it
        /// null.
        /// </summary>
        [XmlElement("Condition")]
        [DataMember(Name = "Condition", Order = 1)]
        public string Condition { get; set; }

        [XmlElement("Sorting")]
        [DataMember(Name = "Sorting", Order = 2)]
        public string Sorting { get; set; }

        /// <summary>
        /// Both paging values are plain ints with no range checks here, so an omitted element
        /// arrives as 0.
        /// </summary>
        [XmlElement("PageSize")]
        [DataMember(Name = "PageSize", Order = 3)]
        public int PageSize { get; set; }

        [XmlElement("PageNumber")]
        [DataMember(Name = "PageNumber", Order = 4)]
        public int PageNumber { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSetItems_LoadByCriteriaResponse : ILoadByCriteriaResponse<TestSetItemEntity>
    {
        /// <summary>
        /// The reply carries every match as an IEnumerable&lt;TestSetItemEntity&gt; under
        /// TestSetItems_LoadByCriteriaResult.
        /// </summary>
        [DataMember(Name = "TestSetItems_LoadByCriteriaResult")]
        public IEnumerable<TestSetItemEntity> Result { get; set; }
    }
}
