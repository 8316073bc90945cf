/*
 * Request DTO for listing the test runs of one test set over a version 2 GET route. ProjectId and
 * Id come from the URL path. Filter, Offset and Limit are optional query parameters that narrow
 * and page the result, which comes back as a ResponseTestRunsCollection.
 */
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;
using AlmeVia.Service.Entity.Common;
using AlmeVia.Service.Entity.Common.Attributes;
using AlmeVia.Service.Entity.Common.Interfaces;
using AlmeVia.Service.Entity.TestRuns;

namespace AlmeVia.Service.Entity.RunHistory
{
    [Api("TestSet Service")]
    [Route(
        "/api/v2/projects/{ProjectId}/testsets/{Id}/testruns", "GET",
        Summary = "Returns test runs for the specified test set",
        Notes =
            "The authenticating user must have the <i>Read</i> privilege for the <i>Test Sets</i>.")]
    [EntityCodeSpecificRequest(EntityCode.TestSet)]
    public class TestSetRunHistoryGetRequest : IRequestAll, IIdentifiableDto, IProjectSpecificDto, IReturn<ResponseTestRunsCollection>
    {
        [ApiMember(Name="ProjectId", Description="The ID of the project that contains test sets", ParameterType="path", DataType="int", IsRequired=true)]
        public int ProjectId
        {
            get;
            set;
        }

        /// <summary>
        /// Id is the test set's ID, not a test run's, because the {Id} segment sits before
        /// /testruns in the route.
        /// </summary>
        [ApiMember(Name = "Id", Description = "The ID of the test set", DataType = "int", ParameterType = "path", IsRequired = true)]
        public int Id { get; set; }

        [ApiMember(Name = "Filter", Description = "The filter expression to apply to the list of test runs", ParameterType = "query", DataType = "string", IsRequired = false)]
        public string Filter { get; set;}

        /// <summary>
        /// Nullable so that an omitted query parameter stays null and can be told apart from an
        /// explicit 0; Limit below follows the same rule.
        /// </summary>
        [ApiMember(Name = "Offset", Description = "The number of test runs to skip before counting the returned test runs", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Offset { get; set; }

        [ApiMember(Name = "Limit", Description = "The maximum number of test runs to return", ParameterType = "query", DataType = "int", IsRequired = false)]
        public int? Limit { get; set; }
    }
}
