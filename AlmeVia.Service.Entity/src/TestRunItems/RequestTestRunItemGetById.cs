/*
 * Describes the GET request for a single test run item, answered with a TestRunItemResponseSingle.
 * All three IDs come from path segments of the route, so the request has no body or query fields.
 */
using ServiceStack.ServiceHost;

using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;

namespace AlmeVia.Service.Entity.TestRunItems
{
    [Api("TestRunItem Service")]
    [Route("/api/v2/projects/{ProjectId}/testruns/{Id}/items/{ItemId}", "GET", Summary = "Returns the test run item", Notes = "The authenticating user must have the <i>Read</i> privilege for the <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(ZALNETIA.Common.Constants.EntityCode.Test)]
    public class RequestTestRunItemGetById : IRequestDto, IProjectSpecificDto, IIdentifiableDto, IReturn<TestRunItemResponseSingle>
    {
        [ApiMember(Name = "ProjectId", Description = "The ID of the project that contains the test run", ParameterType = "path", DataType = "int", IsRequired = true)]
        public int ProjectId { get; set; }
        /// <summary>
        /// Id names the parent test run and ItemId the item inside it; for example,
        /// /api/v2/projects/3/testruns/12/items/40 binds Id 12 and ItemId 40.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test run that contains the item", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int Id { get; set; }
        [ApiMember(Name = "ItemId", Description = "The ID of the test run item you need to get", DataType = "int", IsRequired = true, ParameterType = "path")]
        public int ItemId { get; set; }
    }
}
