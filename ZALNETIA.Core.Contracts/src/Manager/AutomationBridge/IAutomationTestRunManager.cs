/*
 * Declares the test run operations used by the automation bridge, on top of the TestRun manager
 * contract keyed by int. Most calls identify a run by testRunId, and some also take its project.
 * The item-updating calls return a sequence of TestRunItem.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Core.Contracts.Manager.AutomationBridge
{
    /// <summary>
    /// Test run operations that the automation service drives: the run lifecycle and keeping run
    /// items in step with the test set.
    /// </summary>
    public interface IAutomationTestRunManager : IManagerContract<TestRun, int>
    {
        TestRun GetViewRun(int runId, int projId);

        void StartRun(int testRunId, int projId);

        void StopRun(int testRunId, int projId);

        void ResetTime(int testRunId, int projId);

        void UpdateRunStatus(int testRunId, string status, int updateUserId);

        void UpdateTestRunByTestRun(int testRunId);

        void UpdateCustomFieldsDefinition(int testRunId, int projectId, int deptId);

        TestRun GetRunningTestRunByTestId(int testId, int testConfigId, int releaseId, int userId, int projId);

        /// <summary>
        /// releaseId is nullable here, so a restart may name no release.
        /// </summary>
        TestRun RestartRun(int testRunId, int userId, int? releaseId, bool updateTestRun);

        IEnumerable<TestRunItem> UpdateRunItemsFromTestSet(int testRunId, List<TestParameterValue> parameters, bool updateCompletedRun);

        IEnumerable<TestRunItem> UpdateRunItems(int testRunId, List<TestRunItem> runItems);

        void UpdateRunsByTestSet(int testSetId, int projId, int userId);

        void UpdateTestRunByTestRunItem(int testRunItemId, int testRunId);

        /// <summary>
        /// testSetId is the only required id; the others are nullable, and parameters defaults to
        /// null so callers may omit it.
        /// </summary>
        TestRun CreateRun(int? testId, int testSetId, int? testConfigId, int? releaseId, int? hostId, int? scheduleId, DateTime? runningSince, bool forceNewRunCreation, bool isSequential, List<TestParameterValue> parameters = null);

        bool CheckChanges(int testRunId);
    }
}
