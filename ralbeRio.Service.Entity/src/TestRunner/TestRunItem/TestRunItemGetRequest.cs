/*
 * Describes the GET request that lists the items of one test run. ServiceStack binds the
 * {ProjectId} and {TestRunId} route segments to the matching properties. IReturn declares
 * ResponseTestRunItemCollection as the reply type for typed clients.
 */
using System.ComponentModel;
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.TestRunner.TestRunItem
{
    [DataContract, Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/items", "GET", Summary = "Returns the list of test run items (tests)", Notes = "The project with the specified ID must exist. The authenticating user must have the Read privilege for the Test Runs.")]
    [EntityCodeSpecificRequest(EntityCode.Test)]
    public class TestRunItemGetRequest : IRequestDto, IProjectSpecificDto, IReturn<ResponseTestRunItemCollection>
    {
        /// <summary>
        /// TestRunId is bound from the {TestRunId} path segment. As a non-nullable int, it reads 0
        /// if no value reaches it.
        /// </summary>
        [DataMember(Name = nameof(TestRunId), IsRequired = true)]
        [ApiMember(Name = nameof(TestRunId), Description = "The ID of the test run whose items you want to get", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }


        #region Project Specified

        [DataMember(Name = nameof(ProjectId), IsRequired = true)]
        [ApiMember(Name = nameof(ProjectId), Description = "The ID of the project to which the test run belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }

        #endregion
    }
}
