/*
 * One token name and value pair, used as the element type of TestTokenPatchRequest.Tokens. It
 * implements no request or response interface.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    [DataContract()]
    [Api]
    public class TestTokenInfo
    {
        [DataMember(Name = "TokenName")]
        [Description("The name of the token")]
        public string TokenName { get; set; }

        [DataMember(Name = "TokenValue")]
        [Description("The value of the token")]
        public string TokenValue { get; set; }
    }
}
