/*
 * Reply to the single load, holding one test configuration under the element name
 * TestConfigurations_LoadResult; it stays null until a value is set.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestConfigurations_LoadResponse : ILoadResponse<DataObjects.TestConfiguration>
	{
        [DataMember(Name = "TestConfigurations_LoadResult")]
        public DataObjects.TestConfiguration Result { get; set; }
	}
}
