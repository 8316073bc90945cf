/*
 * Describes a POST to the updatedefect route of one test run, sending a BugId and an optional
 * TestRunItemId. It returns no body, as IReturnVoid marks.
 */
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Attributes;
using ralbeRio.Service.Entity.Common.Interfaces;
using ZALNETIA.Common.Constants;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    [Route("/ui/projects/{ProjectId}/testruns/{Id}/updatedefect", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunUpdateDefectPostRequest : IProjectSpecificDto, IEntityIdSpecificDto<int>, IRequestPost, IReturnVoid, ISequentialDto
    {
        /// <summary>
        /// ProjectId and Id both come from the path. For example,
        /// /ui/projects/5/testruns/42/updatedefect gives 5 and 42.
        /// </summary>
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        [ApiMember(Name = "Id", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "Id", IsRequired = true)]
        public int Id { get; set; }

        /// <summary>
        /// BugId is a plain int, so omitting it yields 0. TestRunItemId is nullable and may be left
        /// out.
        /// </summary>
        [DataMember(Name = "BugId")]
        public int BugId { get; set; }

        [DataMember(Name = "TestRunItemId")]
        public int? TestRunItemId { get; set; }

        /// <summary>
        /// Serialized under the key IsSequential, not IsSequentialRequest as in the other
        /// sequential requests, so clients must send that key for this flag to be read.
        /// </summary>
        [DataMember(Name = "IsSequential")]
        public bool IsSequentialRequest { get; set; }
    }
}
