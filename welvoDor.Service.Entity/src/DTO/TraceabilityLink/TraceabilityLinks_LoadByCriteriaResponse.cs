/*
 * Reply to TraceabilityLinks_LoadByCriteria carrying a sequence of links under the element name
 * TraceabilityLinks_LoadByCriteriaResult.
 */
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_LoadByCriteriaResponse : IResponseDto
    {
        [DataMember(Name = "TraceabilityLinks_LoadByCriteriaResult")]
        public IEnumerable<Entity.DataObjects.TraceabilityLink> Result { get; set; }
    }
}
