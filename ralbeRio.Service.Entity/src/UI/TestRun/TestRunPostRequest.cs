/*
 * Describes the POST request that creates a test run in a project, answered with a
 * TestRunResponseSingle. Only ProjectId comes from the path, and IsSequentialRequest from the
 * query. The body carries optional test set, test, configuration, release, host and schedule ids,
 * a sequential flag, a start time and a list of name/value parameters.
 */
using System;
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
    [Route("/ui/projects/{ProjectId}/testruns", "POST")]
    [EntityCodeSpecificRequestAttribute(EntityCode.TestRun)]
    public class TestRunPostRequest : IProjectSpecificDto, IRequestPost, IReturn<TestRunResponseSingle>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>, ISequentialDto
    {
        [ApiMember(Name = "ProjectId", Description = "Id of the project the test run belongs to", ParameterType = "path", IsRequired = true)]
        [DataMember(Name = "ProjectId", IsRequired = true)]
        public int ProjectId { get; set; }

        /// <summary>
        /// Each id below is nullable, so each can be left out on its own. Nothing in this class
        /// requires any one of them to be set.
        /// </summary>
        [DataMember(Name = "TestSetId")]
        public int? TestSetId { get; set; }

        [DataMember(Name = "TestId")]
        public int? TestId { get; set; }

        [DataMember(Name = "TestConfigId")]
        public int? TestConfigId { get; set; }

        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// IsSequential is a body value and is distinct from IsSequentialRequest further down,
        /// which is a query value. Both default to false when omitted.
        /// </summary>
        [DataMember(Name = "IsSequential")]
        public bool IsSequential { get; set; }

        [DataMember(Name = "RunByHostId")]
        public int? RunByHostId { get; set; }

        [DataMember(Name = "ScheduleId")]
        public int? ScheduleId { get; set; }

        /// <summary>
        /// Nullable, so an omitted start time stays null rather than becoming DateTime.MinValue.
        /// </summary>
        [DataMember(Name = "RunningSince")]
        public DateTime? RunningSince { get; set; }

        [ApiMember(Name = "IsSequentialRequest", ParameterType = "query")]
        [DataMember(Name = "IsSequentialRequest")]
        public bool IsSequentialRequest { get; set; }

        /// <summary>
        /// Has no initializer, so it stays null unless the body supplies it. Readers should check
        /// for null before iterating.
        /// </summary>
        [DataMember(Name = "Parameters")]
        public TestRunParameter[] Parameters { get; set; }
    }
}
