/*
 * Empty reply to TraceabilityLinks_Delete; it serializes as an element with no children.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TraceabilityLink
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TraceabilityLinks_DeleteResponse : IResponseDto
    {
    }
}
