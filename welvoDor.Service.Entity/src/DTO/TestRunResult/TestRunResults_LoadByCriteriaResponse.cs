/*
 * Reply to the criteria load, holding the matching test run results as a sequence under the
 * element name TestRunResults_LoadByCriteriaResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace welvoDor.Service.Entity.DTO.TestRunResult
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunResults_LoadByCriteriaResponse : ILoadByCriteriaResponse<DataObjects.TestRunResult>
	{
        [DataMember(Name = "TestRunResults_LoadByCriteriaResult")]
        public IEnumerable<DataObjects.TestRunResult> Result { get; set; }
	}
}
