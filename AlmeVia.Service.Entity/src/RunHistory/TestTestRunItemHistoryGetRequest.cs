/*
 * Request DTO for listing the test run items recorded for one test over a version 2 GET route.
 * ProjectId and Id come from the path. Filter, Offset and Limit are optional query values, and the
 * reply is typed as a ResponseTestRunItemsCollection.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestRunItems;

namespace AlmeVia.Service.Entity.RunHistory
{
    [Api(Description = "Test service")]
    [Route(
        "/api/v2/projects/{ProjectId}/tests/{Id}/testrunitems", 
        "GET",
        Summary = "Returns test run items for the specified test",
        Notes = "The authenticating user must have the <i>Read</i> privilege for <i>Test Library</i>.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestTestRunItemHistoryGetRequest : IRequestAll, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestRunItemsCollection>
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains tests", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Id is the test's ID; the route nests /testrunitems under {Id}, so it selects the parent
        /// test, not a run item.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test", DataType = "int", ParameterType = "path", IsRequired = true)]
        public int Id { get; set;}

        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test run items", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set;}

        /// <summary>
        /// Nullable so that an omitted query value stays null and is distinct from an explicit 0;
        /// Limit below follows the same rule.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test run items to skip before counting the returned test run items", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        [ApiMember(Name = "Limit", Description = "The maximum number of test run items to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
    }
}
