/*
 * Request DTO for a POST that stops one test run, addressed by project and test run ID in the
 * path; the call returns no body. Apart from the final path segment and summary, it matches the
 * start and reset requests.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner
{
    [ApiAttribute]
    [DataContract]
    [Route("/projects/{ProjectId}/run/{TestRunId}/stop", "POST", Summary = "Stop test run", Notes = "The project with the specified ID must exist. The authenticating user must have the Update privilege for the Test Runs.")]
    public class StopRunPostRequest : IRequestDto, IProjectSpecificDto, IReturnVoid
    {
        /// <summary>
        /// Not exposed through IEntityIdSpecificDto, which this class does not implement, so code
        /// working through that interface cannot read the run ID.
        /// </summary>
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true, Description = "The unique identifier of the test run")]
        [DataMember(Name = "TestRunId", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// Taken from the path ahead of the run ID, so both values are needed to form the URL.
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project to which the test run belongs")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
