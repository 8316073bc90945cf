/*
 * Defines the request that deletes one test set item by integer id, and an empty reply with no
 * fields. No member sets Order, so the data-contract serializer writes AuthenticationData before
 * TestSetItemId. XmlSerializer keeps declaration order and writes TestSetItemId first.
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

#endregion

namespace welvoDor.Service.Entity.DTO.TestSetItem
{
    [XmlRoot(ElementName = "TestSetItems_Delete", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSetItem)]
    [XmlSerializerFormat]
    public class TestSetItems_Delete : IDeleteRequest, IEntityIdSpecificDto<int>
    {
        /// <summary>
        /// The property is Id for IEntityIdSpecificDto&lt;int&gt; but TestSetItemId on the wire,
        /// and a missing element leaves it at 0.
        /// </summary>
        [XmlElement("TestSetItemId")]
        [DataMember(Name = "TestSetItemId")]
        public int Id { get; set; }

        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData")]
        public AuthenticationData AuthenticationData { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSetItems_DeleteResponse : IDeleteResponse
    {
    }
}
