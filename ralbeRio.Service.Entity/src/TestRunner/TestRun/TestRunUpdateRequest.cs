/*
 * Request DTO for POST /projects/{ProjectId}/run/{TestRunId}/update, answered with a
 * TestRunResponse.
 */
#region Using

using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common;
using ServiceStack.ServiceHost;
using ralbeRio.Service.Entity.Common.Interfaces;

#endregion

namespace ralbeRio.Service.Entity.TestRunner.TestRun
{
    /// <summary>
    /// Both ids are required ints bound from the path, and there is no body member, so the route
    /// alone identifies which run in which project is addressed. Unlike most routes here, it gives
    /// no Summary or Notes.
    /// </summary>
    [DataContract]
    [Api]
    [Route("/projects/{ProjectId}/run/{TestRunId}/update", "POST")]
    public class TestRunUpdateRequest : IRequestDto, IProjectSpecificDto, IReturn<TestRunResponse>
    {
        /// <summary>
        /// The ID of the test run.
        /// </summary>
        [DataMember(Name = "TestRunId", IsRequired = true)]
        [ApiMember(Name = "TestRunId", Description = "The ID of the test run to get", ParameterType = "path", IsRequired = true)]
        public int TestRunId { get; set; }

        /// <summary>
        /// Project ID
        /// </summary>
        [DataMember(Name = "ProjectId", IsRequired = true)]
        [ApiMember(Name = "ProjectId", Description = "The ID of the project to which the test run belongs", ParameterType = "path", IsRequired = true)]
        public int ProjectId { get; set; }
    }
}
