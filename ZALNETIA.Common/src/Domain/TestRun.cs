/*
 * Carries one execution of a test set: the set, host, configuration and release it used, who
 * started it, its status and timing, and per-status counts of its tests. The individual runs are
 * in TestRunItems and the parameter values are in TestRunParams. Most properties have no
 * NonAuditable attribute; only CustomFieldsDefinition, the three Allow flags and
 * NbrActualResultFiles carry it. The class holds data only.
 */
using System;
using System.Collections.Generic;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Common.Domain
{
    public class TestRun : IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasStatusCode, IHasCreator, IHasTestSetId,
                           IHasHostId, IHasReleaseId, IHasTestConfigId
    {
        public int Id { get; set; }
        public int TestSetId { get; set; }
        public string TestSetName { get; set; }
        public int? HostId { get; set; }
        public int? TestConfigId { get; set; }
        public string ConfigurationName { get; set; }
        public int? ReleaseId { get; set; }
        public int ProjectId { get; set; }
        public int CreateUserId { get; set; }
        public string CreateUserName { get; set; }
        public bool IsSequential { get; set; }
        public string StatusCode { get; set; }
        public string ExecutionType { get; set; }
        public DateTime DateStarted { get; set; }
        /// <summary>
        /// DateFinished is a non-nullable DateTime, unlike RunningSince, so an unset value reads as
        /// DateTime.MinValue rather than null.
        /// </summary>
        public DateTime DateFinished { get; set; }
        /// <summary>
        /// NbrTests sits beside six per-status counters. Nothing in this class keeps them summing
        /// to NbrTests, so whoever fills the object must set each one.
        /// </summary>
        public int NbrTests { get; set; }
        public int NbrPassed { get; set; }
        public int NbrFailed { get; set; }
        public int NbrBlocked { get; set; }
        public int NbrAwaitingRun { get; set; }
        public int NbrSkipped { get; set; }
        public int NbrNotApplicable { get; set; }
        public int RunTime { get; set; }
        public string RunTimeFormated { get; set; }
        public string ReleaseName { get; set; }
        public string Agents { get; set; }
        public int? ScheduleId { get; set; }
        public TestRunItem[] TestRunItems { get; set; }
        public DateTime? RunningSince { get; set; }
        public string TestHost { get; set; }

        [NonAuditable] public string CustomFieldsDefinition { get; set; }
        [NonAuditable] public bool AllowRestartRun { get; set; }
        [NonAuditable] public bool AllowViewRun { get; set; }
        [NonAuditable] public bool AllowContinueRun { get; set; }

        public bool IsCBT { get; set; }
        public string OperatingSystem { get; set; }
        public string Browser { get; set; }
        public string Resolution { get; set; }

        public List<TestParameterValue> TestRunParams { get; set; }

        [NonAuditable] public int NbrActualResultFiles { get; set; }
    }
}
