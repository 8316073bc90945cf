/*
 * Defines the request that sends a modified test set back to the service, and an empty reply that
 * carries no fields. The request repeats the add request's first three elements in the same Order
 * but has no notes element. The TestSetEntity alias stops the bare name TestSet from resolving to
 * the enclosing DTO.TestSet namespace.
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
    [XmlRoot(ElementName = "TestSets_Update", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    [XmlSerializerFormat]
    public class TestSets_Update : IUpdateRequest<TestSetEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The wire element is TestSet although the property is named SoapObj, so callers must send
        /// the entity under TestSet.
        /// </summary>
        [XmlElement("TestSet")]
        [DataMember(Name = "TestSet", Order = 1)]
        public TestSetEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSets_UpdateResponse : IUpdateResponse
    {
    }
}
