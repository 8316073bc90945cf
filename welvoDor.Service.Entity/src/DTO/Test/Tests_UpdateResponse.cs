/*
 * Empty reply to Tests_Update; it serializes as an element with no children.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.Test
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class Tests_UpdateResponse : IUpdateResponse
    {
    }
}
