/*
 * Reply to the single load, holding one test run under the element name TestRuns_LoadResult; it is
 * null until set.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestRun
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRuns_LoadResponse : ILoadResponse<DataObjects.TestRun>
	{
        [DataMember(Name = "TestRuns_LoadResult")]
        public DataObjects.TestRun Result { get; set; }
	}
}
