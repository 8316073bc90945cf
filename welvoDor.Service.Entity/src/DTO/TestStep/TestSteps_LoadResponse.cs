/*
 * Defines only the reply for loading one test step, which returns the entity under element
 * TestSteps_LoadResult in the shared SOAP service namespace. Unlike the request classes, it has no
 * XmlRoot or XmlSerializerFormat attribute.
 */
#region USING DIRECTIVES

using System.Runtime.Serialization;
using welvoDor.Service.Entity.Common.Attributes;
using welvoDor.Service.Entity.Common.DataObjects;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using ZALNETIA.Common.Constants;
using TestStepEntity = welvoDor.Service.Entity.DataObjects.TestStep;

#endregion

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [DataContract(Namespace = CommonConstants.SoapServiceNamespace)]
    public class TestSteps_LoadResponse : ILoadResponse<TestStepEntity>
    {
        [DataMember(Name = "TestSteps_LoadResult")]
        public TestStepEntity Result { get; set; }
    }
}
