/*
 * Describes the GET request that lists the items of one test run in a project, with a
 * ResponseTestRunItemsCollection as the response type for typed ServiceStack clients. ServiceStack
 * binds ProjectId and Id from the route path, and Offset, Limit and Filter from the query string.
 * The attributes only declare the contract and the API metadata.
 */
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items", "GET", Summary = "Returns a list of test run items", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemGet : IRequestDto, IRequestAll, IProjectSpecificDto, IIdentifiableDto, IReturn<ResponseTestRunItemsCollection>
    {
        /// <summary>
        /// Nullable, so an omitted offset binds as null rather than 0; Limit works the same way.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test run items to skip before counting the returned test run items", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }
        [ApiMember(Name = "Limit", Description = "The maximum number of test run items to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test run items ", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set; }
        /// <summary>
        /// Here Id is the test run's ID, not an item ID, and fills the {Id} segment of the route.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test run that contains the items you need to get", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
    }
}
