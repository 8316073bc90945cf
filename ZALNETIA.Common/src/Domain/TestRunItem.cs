/*
 * Represents one test inside a test run, linked back through TestRunId and TestId. It carries the
 * test's name, status and timing, who ran or last updated it, its per-step results in
 * TestRunResults, and any Automations. Most properties are marked NonAuditable. The unmarked ones
 * are SequenceNumber, StatusCode, the start and finish dates, RunTimeFormated, IsStoppedOnFail,
 * the run-by and status-updated-by users, HostId and TestHost. No logic lives here beyond what
 * CustomSpecificDomainEntityBase supplies.
 */
using System;

using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Attributes;
using ZALNETIA.Common.Domain.Interface;

namespace ZALNETIA.Common.Domain
{
    public class TestRunItem : CustomSpecificDomainEntityBase, IEntity, IIdentifiableEntity<int>, IProjectSpecificDomainEntity, IHasStatusCode,
                               IHasHostId, IHasTestId, IHasTestRunId
    {
        [NonAuditable] public int Id { get; set; }
        /// <summary>
        /// TestSetId is nullable here while TestRun.TestSetId is not, so an item can exist without
        /// a test set reference.
        /// </summary>
        [NonAuditable] public int? TestSetId { get; set; }
        [NonAuditable] public int ProjectId { get; set; }
        [NonAuditable] public int TestRunId { get; set; }
        [NonAuditable] public int TestId { get; set; }
        [NonAuditable] public string TestName { get; set; }
        [NonAuditable] public int? Version { get; set; }
        public int SequenceNumber { get; set; }
        /// <summary>
        /// SeqToken is a separate int from SequenceNumber and, unlike it, carries NonAuditable. The
        /// class does not relate the two values.
        /// </summary>
        [NonAuditable] public int SeqToken { get; set; }
        public string StatusCode { get; set; }
        public DateTime? DateStarted { get; set; }
        public DateTime? DateFinished { get; set; }
        [NonAuditable] public int? RunTime { get; set; }
        public string RunTimeFormated { get; set; }
        public bool IsStoppedOnFail { get; set; }
        [NonAuditable] public string LastRunByName { get; set; }
        [NonAuditable] public int? ReleaseId { get; set; }
        [NonAuditable] public string ReleaseName { get; set; }
        [NonAuditable] public int? TestConfigId { get; set; }
        [NonAuditable] public string ConfigurationName { get; set; }
        [NonAuditable] public string TestSetName { get; set; }
        [NonAuditable] public int? AvgRunTime { get; set; }
        [NonAuditable] public string AvgRunTimeFormated { get; set; }
        [NonAuditable] public string FolderName { get; set; }
        [NonAuditable] public string TestDescription { get; set; }
        [NonAuditable] public string TestPriority { get; set; }
        [NonAuditable] public DateTime? LastRunDate { get; set; }
        [NonAuditable] public int? IterationCnt { get; set; }
        [NonAuditable] public bool IsTokenized { get; set; }
        /// <summary>
        /// TestRunStarted is non-nullable, unlike the item's own DateStarted, so when unset it
        /// reads as DateTime.MinValue.
        /// </summary>
        [NonAuditable] public DateTime TestRunStarted { get; set; }
        public int? RunByUserId { get; set; }
        public string RunByUserName { get; set; }
        [NonAuditable] public string LastRunStatus { get; set; }
        public int? StatusUpdatedBy { get; set; }
        public string StatusUpdatedByUserName { get; set; }
        [NonAuditable] public TestRunResult[] TestRunResults { get; set; }
        [NonAuditable] public Automation[] Automations { get; set; }
        public int? HostId { get; set; }
        [NonAuditable] public string FileReport { get; set; }
        [NonAuditable] public string FileLog { get; set; }
        [NonAuditable] public bool Automated { get; set; }
        public string TestHost { get; set; }

        [NonAuditable] public bool AllowRestartRun { get; set; }
        [NonAuditable] public bool AllowViewRun { get; set; }
        [NonAuditable] public bool AllowContinueRun { get; set; }
        [NonAuditable] public int NbrActualResultFiles { get; set; }
    }
}
