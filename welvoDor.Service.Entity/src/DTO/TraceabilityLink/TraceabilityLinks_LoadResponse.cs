/*
 * Reply to TraceabilityLinks_Load; unlike Tests_LoadResponse it returns a sequence of links, not
 * one object, under TraceabilityLinks_LoadResult.
 */
using System.Collections.Generic;
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_LoadResponse : IResponseDto
    {
        [DataMember(Name = "TraceabilityLinks_LoadResult")]
        public IEnumerable<Entity.DataObjects.TraceabilityLink> Result { get; set; }
    }
}
