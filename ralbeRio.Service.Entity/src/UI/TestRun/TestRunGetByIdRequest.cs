/*
 * Describes the GET request for a single test run, addressed by project and run id. Its typed
 * reply is a TestRunResponseSingle.
 */
using System.Runtime.Serialization;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{Id}", "GET")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunGetByIdRequest : IRequestById<int>, IProjectSpecificDto, IReturn<TestRunResponseSingle>, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>
    {
        /// <summary>
        /// Both members are bound from the path and marked required in the data contract.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path",IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Bound from {Id}. For example, /ui/projects/5/testruns/42 gives ProjectId 5 and Id 42.
        /// </summary>
        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }
    }
}
