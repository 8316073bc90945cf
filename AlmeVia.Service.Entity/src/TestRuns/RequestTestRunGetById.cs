/*
 * Describes the GET request for one test run, which returns a ResponseTestRunSingle. Both fields
 * are bound from the route path; for example, /api/v2/projects/3/testruns/12 gives ProjectId 3 and
 * Id 12.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    /// <summary>
    /// RequestTestRunDelete and RequestTestRunPatch use the same path; ServiceStack picks among
    /// them by HTTP verb.
    /// </summary>
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}", "GET", Summary = "Returns the test run", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunGetById : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseTestRunSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The project that contains the test run", ParameterType="path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Id", Description = "The ID of the test run you need to get", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }
}
