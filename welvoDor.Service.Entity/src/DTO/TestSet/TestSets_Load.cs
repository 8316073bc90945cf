/*
 * Defines the request that loads one test set by integer id, and the reply that returns that
 * entity under TestSets_LoadResult. No member sets Order, so the data-contract serializer writes
 * AuthenticationData before TestSetId. XmlSerializer keeps declaration order and writes TestSetId
 * first.
 */
#region USING DIRECTIVES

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
    [XmlRoot(ElementName = "TestSets_Load", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [XmlSerializerFormat]
    public class TestSets_Load : ILoadRequest, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The property is Id for IEntityIdSpecificDto&lt;int&gt; but TestSetId on the wire, and if
        /// the element is missing the value stays 0.
        /// </summary>
        [XmlElement("TestSetId")]
        [DataMember(Name = "TestSetId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSets_LoadResponse : ILoadResponse<TestSetEntity>
    {
        /// <summary>
        /// The reply holds a single TestSetEntity rather than a sequence.
        /// </summary>
        [DataMember(Name = "TestSets_LoadResult")]
        public TestSetEntity Result { get; set; }
    }
}
