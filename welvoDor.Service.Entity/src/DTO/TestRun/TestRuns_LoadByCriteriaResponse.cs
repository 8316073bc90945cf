/*
 * Reply to the criteria load, holding the matching test runs as a sequence under the element name
 * TestRuns_LoadByCriteriaResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace welvoDor.Service.Entity.DTO.TestRun
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRuns_LoadByCriteriaResponse : ILoadByCriteriaResponse<DataObjects.TestRun>
	{
        [DataMember(Name = "TestRuns_LoadByCriteriaResult")]
        public IEnumerable<DataObjects.TestRun> Result { get; set; }
	}
}
