/*
 * Request DTO for a GET of the step results of one item within a test run, addressed by project,
 * run and item IDs in the path. The reply is a ResponseTestRunResultCollection whose rows each
 * describe one step, with its sequence, status, expected and actual results.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunResult
{
    /// <summary>
    /// EntityCodeSpecificRequest tags this request with the fixed code EntityCode.TestRun, whereas
    /// LinkedItemGetRequest takes its entity code from the path.
    /// </summary>
    [ApiAttribute]
    [DataContract]
    [Route("/projects/{ProjectId}/run/{TestRunId}/items/{TestRunItemId}/results", "GET", Summary = "Returns results of test run", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Test Runs.")]
    [EntityCodeSpecificRequest(EntityCode.TestRun)]
    public class TestRunResultGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseTestRunResultCollection>
    {
        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true, Description = "The unique identifier of the test run")]
        [DataMember(Name = "TestRunId", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// Narrows the results to a single item of the run; TestRunId alone does not select the
        /// results.
        /// </summary>
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true, Description = "The unique identifier of the test run item")]
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        public int TestRunItemId { get; set; }

        /// <summary>
        /// All three path IDs are required, so a URL missing any of them does not match this route.
        /// </summary>
        [ApiMember(Name = "ProjectId", ParameterType = "path", IsRequired = true, Description = "The ID of the project to which the test run belongs")]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
