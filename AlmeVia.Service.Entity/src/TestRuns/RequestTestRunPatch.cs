/*
 * Describes the PATCH request that sets a new status on one test run and returns the updated run
 * as a ResponseTestRunSingle.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using System.ComponentModel;

namespace AlmeVia.Service.Entity.TestRuns
{
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}", "PATCH", Summary = "Updates the test run", Notes = "The authenticating user must have the <i>Update</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunPatch : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseTestRunSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run you need to update", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }

        /// <summary>
        /// StatusCode is not in the route template, so ServiceStack fills it from the request body
        /// or query string, and it stays null when omitted. It is documented with the
        /// System.ComponentModel Description attribute rather than ApiMember.
        /// </summary>
        [Description("The new test run status to be set")]
        public string StatusCode { get; set; }
    }
}
