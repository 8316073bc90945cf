/*
 * Reply to TraceabilityLinks_Add holding one integer under the element name
 * TraceabilityLinks_AddResult.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_AddResponse : IResponseDto
    {
        [DataMember(Name = "TraceabilityLinks_AddResult")]
        public int Result { get; set; }
    }
}
