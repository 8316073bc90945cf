/*
 * Defines the GET request that lists a test's tokens. The test id and project id both come from
 * route segments, and IReturn names TestTokenCollectionResponse as the result.
 */
using System.Runtime.Serialization;
using System.ComponentModel;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;

namespace ralbeRio.Service.Entity.UI.TestToken
{
    [DataContract()]
    [Api(Description = "TestToken service")]
    [Route("/ui/projects/{ProjectId}/tests/{Id}/tokens", "GET", Summary = "Get tokens for test", Notes = "*TestToken service notes*")]
    [EntityCodeSpecificRequest(EntityCode.TestToken)]
    public class TestTokenGetAllByTestIdRequest :  IRequestDto, IEntityIdSpecificDto<int>, IProjectSpecificDto, IReturn<TestTokenCollectionResponse>
    {
        /// <summary>
        /// Bound from {Id}, which here is the test id, not a token id.
        /// </summary>
        [DataMember(Name = "Id", IsRequired = true)]
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
