/*
 * Defines the request that loads one test set item by integer id, and the reply returning that
 * entity under TestSetItems_LoadResult. Without Order values, the data-contract serializer writes
 * AuthenticationData before TestSetItemId, while XmlSerializer follows declaration order. The
 * TestSetItemEntity alias avoids a clash with the enclosing namespace name.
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
using TestSetItemEntity = welvoDor.Service.Entity.DataObjects.TestSetItem;

#endregion

namespace welvoDor.Service.Entity.DTO.TestSetItem
{
    [XmlRoot(ElementName = "TestSetItems_Load", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSetItem)]
    [XmlSerializerFormat]
    public class TestSetItems_Load : ILoadRequest, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The property is Id for IEntityIdSpecificDto&lt;int&gt; but TestSetItemId on the wire,
        /// and it stays 0 if the element is omitted.
        /// </summary>
        [XmlElement("TestSetItemId")]
        [DataMember(Name = "TestSetItemId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSetItems_LoadResponse : ILoadResponse<TestSetItemEntity>
    {
        [DataMember(Name = "TestSetItems_LoadResult")]
        public TestSetItemEntity Result { get; set; }
    }
}
