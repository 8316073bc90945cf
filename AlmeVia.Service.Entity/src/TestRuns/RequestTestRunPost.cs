/*
 * Describes the POST request that creates a test run in a project and returns it as a
 * ResponseTestRunSingle. Only ProjectId comes from the path; the other fields come from the
 * request body or query string.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns", "POST", Summary = "Adds a new test run", Notes = "The authenticating user must have the <i>Add</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunPost : IRequestDto, IProjectSpecificDto, IReturn<ResponseTestRunSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project you want to add the test run to", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// TestId and TestSetId are non-nullable, so a body that omits them binds 0. The nullable
        /// IDs and ForceNewRunCreation stay null instead.
        /// </summary>
        public int TestId { get; set; }
        public int TestSetId { get; set; }
        public int? TestConfigId { get; set; }
        public int? ReleaseId { get; set; }
        public int? RunByHostId { get; set; }
        public bool? ForceNewRunCreation { get; set; }
        public bool IsSequential { get; set; }
        public TestRunParameter[] Parameters { get; set; }
    }
}
