/*
 * Response describing a test token, which the token POST and PATCH requests declare as their
 * result. It uses the same TokenName and TokenValue names as TestTokenPostRequest.
 */
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;
using System.Runtime.Serialization;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    [DataContract()]
    [Api]
    public class TestTokenResponseSingle : IResponseDto
    {
        [DataMember(Name = "TokenName")]
        public string TokenName { get; set; }

        [DataMember(Name = "Seq")]
        public int Seq { get; set; }

        [DataMember(Name = "TestId")]
        public int TestId { get; set; }

        [DataMember(Name = "TokenValue")]
        public string TokenValue { get; set; }
    }
}
