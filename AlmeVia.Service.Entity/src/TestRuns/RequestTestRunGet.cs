/*
 * Describes the GET request that lists the test runs of a project, answered with a
 * ResponseTestRunsCollection. The route contains only {ProjectId}, so Offset, Limit and Filter
 * come from the query string. It has the same IRequestAll marker and the same three optional
 * fields as RequestTestRunItemGet.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRuns
{
    [Api("TestRun Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns", "GET", Summary = "Returns a list of test runs in a project", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunGet : IRequestDto, IRequestAll, IProjectSpecificDto, IReturn<ResponseTestRunsCollection>
    {
        /// <summary>
        /// Both paging values are nullable; a request that sends neither parameter binds null to
        /// each, not 0.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test runs to skip before counting the returned test runs", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of test runs to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains test runs", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Null when the query string has no Filter parameter.
        /// </summary>
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test runs", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set; }
    }
}
