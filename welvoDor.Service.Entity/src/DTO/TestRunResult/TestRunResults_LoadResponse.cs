/*
 * Reply to the single load, holding one test run result under the element name
 * TestRunResults_LoadResult; it stays null until set.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestRunResult
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunResults_LoadResponse : ILoadResponse<DataObjects.TestRunResult>
	{
        [DataMember(Name = "TestRunResults_LoadResult")]
        public DataObjects.TestRunResult Result { get; set; }
	}
}
