/*
 * Defines the request that sends a modified test step back to the service, and an empty reply that
 * carries no fields. The request has credentials, the step entity and an alert flag string in
 * Order 0 to 2. The TestStepEntity alias stops the bare name TestStep from resolving to the
 * enclosing DTO.TestStep namespace.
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
using TestStepEntity = welvoDor.Service.Entity.DataObjects.TestStep;

#endregion

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [XmlRoot(ElementName = "TestSteps_Update", Namespace = CommonConstants.SoapServiceNamespace)]
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    [EntityCodeSpecificRequest(EntityCode.TestStep)]
    [XmlSerializerFormat]
    public class TestSteps_Update : IUpdateRequest<TestStepEntity>
    {
        [XmlElement("AuthenticationData")]
        [DataMember(Name = "AuthenticationData", Order = 0)]
        public AuthenticationData AuthenticationData { get; set; }

        /// <summary>
        /// The wire element is TestStep although the property is named SoapObj, so callers must
        /// send the entity under TestStep.
        /// </summary>
        [XmlElement("TestStep")]
        [DataMember(Name = "TestStep", Order = 1)]
        public TestStepEntity SoapObj { get; set; }

        [XmlElement("SendEmailAlert")]
        [DataMember(Name = "SendEmailAlert", Order = 2)]
        public string SendEmailAlert { get; set; }
    }

    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSteps_UpdateResponse : IUpdateResponse
    {
    }
}
