/*
 * Defines the request that sends a modified test set item back to the service, and an empty reply
 * that carries no fields. The request has credentials, the item and an alert flag string in Order
 * 0 to 2, with no notes element. The TestSetItemEntity alias stops the bare name TestSetItem from
 * resolving to the enclosing namespace.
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
    [XmlRoot(ElementName = "TestSetItems_Update", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSetItem)]
    [XmlSerializerFormat]
    public class TestSetItems_Update : IUpdateRequest<TestSetItemEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The wire element is TestSetItem although the property is named SoapObj, so callers must
        /// send the entity under TestSetItem.
        /// </summary>
        [XmlElement("TestSetItem")]
        [DataMember(Name = "TestSetItem", Order = 1)]
        public TestSetItemEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSetItems_UpdateResponse : IUpdateResponse
    {
    }
}
