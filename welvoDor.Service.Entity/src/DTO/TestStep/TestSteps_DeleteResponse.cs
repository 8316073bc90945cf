/*
 * Empty reply to TestSteps_Delete; it serializes as an element with no children.
 */
using welvoDor.Service.Entity.Common.DTO.Interfaces;
using System.Runtime.Serialization;

namespace welvoDor.Service.Entity.DTO.TestStep
{
    [DataContract(Namespace = "http://www.alvora.com/")]
    public class TestSteps_DeleteResponse : IDeleteResponse
    {
    }
}
