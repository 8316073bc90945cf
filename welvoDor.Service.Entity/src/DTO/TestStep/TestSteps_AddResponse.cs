/*
 * Reply to TestSteps_Add holding one integer, written under the element name TestSteps_AddResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestSteps_AddResponse : IAddResponse
    {
        [DataMember(Name = "TestSteps_AddResult")]
        public int Result { get; set; }
    }
}
