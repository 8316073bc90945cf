/*
 * Describes the POST request that restarts an existing test run, addressed by ProjectId and Id on
 * the /restart sub-path, and returns the run as a ResponseTestRunSingle.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    /// <summary>
    /// The /restart suffix keeps this POST apart from RequestTestRunPost, which posts to /testruns
    /// without an Id.
    /// </summary>
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/restart", "POST", Summary = "Restarts the test run", Notes = "The authenticating user must have the <i>Add</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunRestartPost : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseTestRunSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The project that contains the test run which is going to be restarted", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run you want to restart", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }
}
