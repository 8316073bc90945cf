/*
 * Holds one test run as returned by the get-by-ID, create, patch and restart requests, and as an
 * element of ResponseTestRunsCollection. It is a plain data holder with no logic.
 */
using AlmeVia.Service.Entity.Common.Interfaces;
using System;

namespace AlmeVia.Service.Entity.TestRuns
{
    public class ResponseTestRunSingle : IResponseDto
    {
        public int Id { get; set; }

        /// <summary>
        /// TestSetId, RunByHostId and TestConfigId are nullable and serialize as null when absent.
        /// ReleaseId is a plain int and defaults to 0.
        /// </summary>
        public int? TestSetId { get; set; }

        public string TestSetName { get; set; }

        public int? RunByHostId { get; set; }

        public int? TestConfigId { get; set; }

        public string ConfigurationName { get; set; }

        public int ReleaseId { get; set; }

        public int ProjectId { get; set; }

        public int RunByUserId { get; set; }

        public string RunByUserName { get; set; }

        public bool IsSequential { get; set; }

        public string StatusCode { get; set; }

        public string ExecutionType { get; set; }

        public DateTime DateStarted { get; set; }

        public DateTime DateFinished { get; set; }

        public int NbrTests { get; set; }

        public int NbrPassed { get; set; }

        public int NbrFailed { get; set; }

        public int NbrBlocked { get; set; }

        public int NbrAwaitingRun { get; set; }

        public int RunTime { get; set; }

        public string RunTimeFormatted { get; set; }

        public string ReleaseName { get; set; }

        public string Agents { get; set; }

        public string ScheduleId { get; set; }

        /// <summary>
        /// Nullable, unlike DateStarted and DateFinished, which can't be null and default to
        /// DateTime.MinValue when unset.
        /// </summary>
        public DateTime? RunningSince { get; set; }

        public string TestHost { get; set; }
    }
}
