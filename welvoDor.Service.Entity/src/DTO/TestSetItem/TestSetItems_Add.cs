/*
 * Defines the request and reply messages for adding a test set item. The request carries
 * credentials, the item entity and an alert flag string, each named the same for both serializers.
 * The TestSetItemEntity alias stops the bare name TestSetItem from resolving to the enclosing
 * DTO.TestSetItem namespace.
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
    [XmlRoot(ElementName = "TestSetItems_Add", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSetItem)]
    [XmlSerializerFormat]
    public class TestSetItems_Add : IAddRequest<TestSetItemEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        [XmlElement("TestSetItem")]
        [DataMember(Name = "TestSetItem", Order = 1)]
        public TestSetItemEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }

        /// <summary>
        /// Only IgnoreDataMember is set, so the data-contract serializer skips this property.
        /// XmlSerializer still treats it as a public read/write member and maps it to a NewNotes
        /// element after SendEmailAlert.
        /// </summary>
        [IgnoreDataMember]
        public string NewNotes { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSetItems_AddResponse : IAddResponse
    {
        /// <summary>
        /// The integer result of the add is emitted under TestSetItems_AddResult.
        /// </summary>
        [DataMember(Name = "TestSetItems_AddResult")]
        public int Result { get; set; }
    }
}
