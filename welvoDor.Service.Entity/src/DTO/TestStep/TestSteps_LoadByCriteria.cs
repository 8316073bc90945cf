/*
 * Defines a filtered, paged query for test steps and the reply that returns the matching entities
 * as a sequence. The request carries credentials, a condition string, a sorting string, a page
 * size and a page number. Order values 0 to 4 give the data-contract serializer the same element
 * sequence that XmlSerializer takes from declaration order. The TestStepEntity alias stops the
 * bare name TestStep from resolving to the enclosing DTO.TestStep namespace.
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
using TestStepEntity = welvoDor.Service.Entity.DataObjects.TestStep;

#endregion

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [XmlRoot(ElementName = "TestSteps_LoadByCriteria", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    [XmlSerializerFormat]
    public class TestSteps_LoadByCriteria : ILoadByCriteriaRequest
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
    public class TestSteps_LoadByCriteriaResponse : ILoadByCriteriaResponse<TestStepEntity>
    {
        /// <summary>
        /// The reply carries every match as an IEnumerable&lt;TestStepEntity&gt; under
        /// TestSteps_LoadByCriteriaResult.
        /// </summary>
        [DataMember(Name = "TestSteps_LoadByCriteriaResult")]
        public IEnumerable<TestStepEntity> Result { get; set; }
    }
}
