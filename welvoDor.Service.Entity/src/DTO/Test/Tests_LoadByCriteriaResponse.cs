/*
 * Reply to Tests_LoadByCriteria carrying a sequence of Test objects under the element name
 * Tests_LoadByCriteriaResult.
 */
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Tests_LoadByCriteriaResponse : ILoadByCriteriaResponse<Entity.DataObjects.Test>
    {
        [DataMember(Name = "Tests_LoadByCriteriaResult")]
        public IEnumerable<Entity.DataObjects.Test> Result { get; set; }
    }
}
