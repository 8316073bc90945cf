/*
 * Defines the POST request that adds a token to a test, with the name and value in the body and
 * the test and project ids from the route. IReturn names TestTokenResponseSingle as the result.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using ralbeRio.Service.Entity.Common.Attributes;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    [DataContract()]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens", "POST", Summary = "Adds token to test", Notes = "*TestToken service notes*")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenPostRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestTokenResponseSingle>
    {
        /// <summary>
        /// Unlike TestTokenPatchRequest, which sends a list, this request carries a single name and
        /// value. Either one is null if omitted.
        /// </summary>
        [DataMember(Name = "TokenName")]
        [Description("The name of the token")]
        public string TokenName { get; set; }

        [DataMember(Name = "TokenValue")]
        [Description("The value of the token")]
        public string TokenValue { get; set; }

        /// <summary>
        /// The test id from {Id}, not a token id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
