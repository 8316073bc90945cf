/*
 * Declares the GET request for /ui/projects/{ProjectId}/testruns/groupfields, marked with
 * EntityCode.TestRun and typed to return a ResponseGroupByFieldCollection; its Notes ask for an
 * existing project and Read privilege for TestRun.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Constants;
using ralbeRio.Service.Entity.Common.Attributes;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

namespace ralbeRio.Service.Entity.UI.Field.GroupBy.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/groupfields", "GET", Summary = "Returns a list of fields of the test run for group by operation", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for TestRun.")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunGroupByFieldGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseGroupByFieldCollection>
    {
        /// <summary>
        /// Only member, filled from the path, so /ui/projects/9/testruns/groupfields yields 9.
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The Id of the project", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
