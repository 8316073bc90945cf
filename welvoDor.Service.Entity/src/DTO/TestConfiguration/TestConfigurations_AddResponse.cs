/*
 * Reply to the add request, carrying one integer under the element name
 * TestConfigurations_AddResult rather than the property name.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestConfigurations_AddResponse : IAddResponse
	{
        [DataMember(Name = "TestConfigurations_AddResult")]
        public int Result { get; set; }
	}
}
