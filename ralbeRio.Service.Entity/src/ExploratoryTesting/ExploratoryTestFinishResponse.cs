/*
 * Response DTO whose single member, serialized as TestId, carries the ID of the exploratory test
 * concerned.
 */
using System.Runtime.Serialization;

using ServiceStack.ServiceHost;

using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.ExploratoryTesting
{
    public class ExploratoryTestFinishResponse : IResponseDto
    {
        [DataMember(Name = "TestId")]
        public int TestId { get; set; }
    }
}
