/*
 * Reply to the criteria load, holding the matching test configurations as a sequence under the
 * element name TestConfigurations_LoadByCriteriaResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using welvoDor.Service.Entity.DataObjects;
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace welvoDor.Service.Entity.DTO.TestConfiguration
{
    [DataContract(Namespace = "http://www.vendor.example/")]
    public class TestConfigurations_LoadByCriteriaResponse : ILoadByCriteriaResponse<DataObjects.TestConfiguration>
	{
        [DataMember(Name = "TestConfigurations_LoadByCriteriaResult")]
        public IEnumerable<DataObjects.TestConfiguration> Result { get; set; }
	}
}
