/*
 * Declares the GET request for a project's test-run configuration. ServiceStack binds it from the
 * route below, and its typed clients expect a TestRunConfigResponse in reply.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/config", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunConfigGetRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunConfigResponse>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>
    {
       /// <summary>
       /// Bound from the {ProjectId} segment of the route, which is the only value this request
       /// carries.
       /// </summary>
       [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
