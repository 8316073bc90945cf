/*
 * Defines a filtered, paged query for test sets and the reply that returns the matching entities
 * as a sequence. The request passes credentials, a condition string, a sorting string, a page size
 * and a page number. Order values 0 to 4 fix that element sequence for the data-contract
 * serializer, matching the declaration order that XmlSerializer uses. The TestSetEntity alias
 * stops the bare name TestSet from resolving to the enclosing namespace.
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
using TestSetEntity = welvoDor.Service.Entity.DataObjects.TestSet;

#endregion

namespace welvoDor.Service.Entity.DTO.TestSet
{
    [XmlRoot(ElementName = "TestSets_LoadByCriteria", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [XmlSerializerFormat]
    public class TestSets_LoadByCriteria : ILoadByCriteriaRequest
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
    public class TestSets_LoadByCriteriaResponse : ILoadByCriteriaResponse<TestSetEntity>
    {
        /// <summary>
        /// Typed as IEnumerable&lt;TestSetEntity&gt;, the reply carries every match as a sequence
        /// under TestSets_LoadByCriteriaResult.
        /// </summary>
        [DataMember(Name = "TestSets_LoadByCriteriaResult")]
        public IEnumerable<TestSetEntity> Result { get; set; }
    }
}
