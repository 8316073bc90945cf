/*
 * Defines the PATCH request that updates a test's tokens. It sends a list of name and value pairs
 * in the body, while the test and project ids come from the route.
 */
using System.Collections.Generic;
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
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens", "PATCH", Summary = "Updates token to test", Notes = "*TestToken service notes*")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenPatchRequest : IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestTokenResponseSingle>
    {
        /// <summary>
        /// Not bound from the route, so it arrives in the body. It is null when omitted, which is
        /// distinct from an empty list.
        /// </summary>
        [DataMember(Name = "Tokens")]
        [Description("The list of new tokens")]
        public List<TestTokenInfo> Tokens { get; set; }

        /// <summary>
        /// The test id from {Id}, since tokens are addressed through their test.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
