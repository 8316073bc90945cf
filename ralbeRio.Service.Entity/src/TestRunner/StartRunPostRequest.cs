/*
 * Request DTO for a POST that starts one test run, addressed by project and test run ID in the
 * path; the call returns no body. It has the same two members as the reset and stop requests and
 * differs from them only in the final path segment.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner
{
    [ApiAttribute]
    [DataContract]
    [Route("/projects/{ProjectId}/run/{TestRunId}/start", "POST", Summary = "Start test run", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the Test Runs.")]
    public class StartRunPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Not exposed through IEntityIdSpecificDto, which this class does not implement, so the
        /// run ID is reachable only through this property.
        /// </summary>
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true, Description = "The unique identifier of the test run")]
        [DataMember(Name = "TestRunId", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// Binds from the first path segment, so the run is always addressed inside a project.
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project to which the test run belongs")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
