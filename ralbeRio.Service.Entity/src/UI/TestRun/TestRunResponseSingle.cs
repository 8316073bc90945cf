/*
 * Describes one test run as returned to the UI. It holds ids of the related test set,
 * configuration, release, project, user, host and schedule, several paired with display names,
 * along with status, timing, per-outcome test counts and flags for which follow-up actions are
 * allowed. It is the typed reply of the get-by-id, patch and post requests, and the element type
 * of TestRunResponseCollection's Results.
 */
using System;
using System.Runtime.Serialization;
using ZALNETIA.Common.Domain;
using ralbeRio.Service.Entity.Common.Interfaces;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Entity.UI.TestRun
{
    [DataContract]
    [Api]
    public class TestRunResponseSingle : IResponseDto, IEntityIdSpecificDto<int>, IRelatedTo<ZALNETIA.Common.Domain.TestRun>
    {
        /// <summary>
        /// Id is the member exposed through IEntityIdSpecificDto&lt;int&gt;. TestRunId near the end
        /// is a separate member, and nothing in this class ties the two together.
        /// </summary>
        [DataMember(Name = "Id")]
        public int Id { get; set; }

        [DataMember(Name = "TestSetId")]
        public int? TestSetId { get; set; }

        [DataMember(Name = "TestSetName")]
        public string TestSetName { get; set; }
        
        [DataMember(Name = "TestConfigId")]
        public int? TestConfigId { get; set; }

        [DataMember(Name = "ConfigurationName")]
        public string ConfigurationName { get; set; }

        [DataMember(Name = "ReleaseId")]
        public int? ReleaseId { get; set; }

        /// <summary>
        /// Nullable here, although every request that targets a test run requires ProjectId in its
        /// path.
        /// </summary>
        [DataMember(Name = "ProjectId")]
        public int? ProjectId { get; set; }

        /// <summary>
        /// RunByUserId is a plain int while RunByHostId is nullable, so a missing user shows as 0
        /// but a missing host shows as null.
        /// </summary>
        [DataMember(Name = "RunByUserId")]
        public int RunByUserId { get; set; }

        [DataMember(Name = "RunByUserName")]
        public string RunByUserName { get; set; }

        [DataMember(Name = "IsSequential")]
        public bool IsSequential { get; set; }

        [DataMember(Name = "StatusCode")]
        public string StatusCode { get; set; }

        [DataMember(Name = "ExecutionType")]
        public string ExecutionType { get; set; }

        /// <summary>
        /// DateStarted and DateFinished are non-nullable, so a value never set is
        /// DateTime.MinValue. RunningSince below is nullable instead.
        /// </summary>
        [DataMember(Name = "DateStarted")]
        public DateTime DateStarted { get; set; }

        [DataMember(Name = "DateFinished")]
        public DateTime DateFinished { get; set; }

        /// <summary>
        /// NbrTests and each per-outcome counter are independent integers. This class neither
        /// computes nor checks that the outcomes add up to NbrTests.
        /// </summary>
        [DataMember(Name = "NbrTests")]
        public int NbrTests { get; set; }

        [DataMember(Name = "NbrPassed")]
        public int NbrPassed { get; set; }

        [DataMember(Name = "NbrFailed")]
        public int NbrFailed { get; set; }

        [DataMember(Name = "NbrBlocked")]
        public int NbrBlocked { get; set; }

        [DataMember(Name = "NbrAwaitingRun")]
        public int NbrAwaitingRun { get; set; }

        [DataMember(Name = "NbrSkipped")]
        public int NbrSkipped { get; set; }

        [DataMember(Name = "NbrNotApplicable")]
        public int NbrNotApplicable { get; set; }

        /// <summary>
        /// RunTime is a raw integer and RunTimeFormated is a separately supplied string; nothing
        /// here derives one from the other.
        /// </summary>
        [DataMember(Name = "RunTime")]
        public int RunTime { get; set; }

        [DataMember(Name = "RunTimeFormated")]
        public string RunTimeFormated { get; set; }

        [DataMember(Name = "ReleaseName")]
        public string ReleaseName { get; set; }

        [DataMember(Name = "RunByHostId")]
        public int? RunByHostId { get; set; }

        [DataMember(Name = "TestHost")]
        public string TestHost { get; set; }

        /// <summary>
        /// Agents is a single string rather than a list.
        /// </summary>
        [DataMember(Name = "Agents")]
        public string Agents { get; set; }

        [DataMember(Name = "ScheduleId")]
        public int? ScheduleId { get; set; }

        [DataMember(Name = "RunningSince")]
        public DateTime? RunningSince { get; set; }

        /// <summary>
        /// These three flags are plain bools, so any flag left unset serializes as false.
        /// </summary>
        [DataMember(Name = "AllowRestartRun")]
        public bool AllowRestartRun { get; set; }

        [DataMember(Name = "AllowViewRun")]
        public bool AllowViewRun { get; set; }

        [DataMember(Name = "AllowContinueRun")]
        public bool AllowContinueRun { get; set; }

        [DataMember(Name = "TestRunId")]
        public int TestRunId { get; set; }

        [DataMember(Name = "NbrActualResultFiles")]
        public int NbrActualResultFiles { get; set; }
    }
}
