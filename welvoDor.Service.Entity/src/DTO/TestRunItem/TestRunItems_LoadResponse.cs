/*
 * Reply to the single load, holding one test run item under the element name
 * TestRunItems_LoadResult; it is null until set.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestRunItem
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunItems_LoadResponse : ILoadResponse<DataObjects.TestRunItem>
	{
        [DataMember(Name = "TestRunItems_LoadResult")]
        public DataObjects.TestRunItem Result { get; set; }
	}
}
