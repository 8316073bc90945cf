/*
 * Describes the DELETE request that removes one test run, identified by ProjectId and Id from the
 * route path. IReturnVoid tells typed ServiceStack clients to expect no response body.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}", "DELETE", Summary = "Deletes the test run", Notes = "The authenticating user must have the <i>Delete</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunDelete : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturnVoid
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Here Id is the test run itself, unlike the item requests, where Id names the parent run.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test run you need to delete", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }
}
