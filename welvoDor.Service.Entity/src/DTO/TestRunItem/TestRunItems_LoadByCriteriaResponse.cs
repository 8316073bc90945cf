/*
 * Reply to the criteria load, holding the matching test run items as a sequence under the element
 * name TestRunItems_LoadByCriteriaResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace welvoDor.Service.Entity.DTO.TestRunItem
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestRunItems_LoadByCriteriaResponse : ILoadByCriteriaResponse<DataObjects.TestRunItem>
	{
        [DataMember(Name = "TestRunItems_LoadByCriteriaResult")]
        public IEnumerable<DataObjects.TestRunItem> Result { get; set; }
	}
}
