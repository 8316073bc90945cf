/*
 * Describes the GET request that lists the results of one test-run item within a test run,
 * answered with a TestRunResultResponseCollection. All three ids come from the path, and paging
 * and the save flag come from the query. TestRunResultDragAll carries the same members on a POST
 * route.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRunResult
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{TestRunId}/items/{TestRunItemId}/results", "GET")]
    public class TestRunResultGetAllRequest : IProjectSpecificDto, IReturn<TestRunResultResponseCollection>, IRequestAll, IRelatedTo<ZALNETIA.Common.Domain.TestRunResult>, ITestRunItemIdDto, ITestRunIdDto
    {
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "TestRunId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "TestRunId", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// For example, /ui/projects/5/testruns/42/items/7/results gives ProjectId 5, TestRunId 42
        /// and TestRunItemId 7.
        /// </summary>
        [ApiMember(Name = "TestRunItemId", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "TestRunItemId", IsRequired = true)]
        public int TestRunItemId { get; set; }

        /// <summary>
        /// Nullable, so a request without Offset or Limit can be told apart from one sending 0.
        /// </summary>
        [ApiMember(Name = "Offset", ParameterType = "query")]
        [DataMember(Name = "Offset")]
        public int? Offset { get; set; }

        [ApiMember(Name = "Limit", ParameterType = "query")]
        [DataMember(Name = "Limit")]
        public int? Limit { get; set; }

        /// <summary>
        /// A plain bool, so omitting SaveSettings means false.
        /// </summary>
        [ApiMember(Name = "SaveSettings", ParameterType = "query")]
        [DataMember(Name = "SaveSettings")]
        public bool SaveSettings { get; set; }
    }
}
