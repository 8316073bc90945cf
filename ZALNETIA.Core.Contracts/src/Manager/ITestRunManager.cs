using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.TestParams;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Test run manager covering the run lifecycle: create, start, stop, restart, and sync from the
    /// test set.
    /// </summary>
    public interface ITestRunManager : IManagerContract<TestRun, int>
    {
        /// <summary>
        /// Only for view run, return testrun without running status checking.
        /// </summary>
        TestRun GetViewRun(int runId, int projId);

        /// <summary>
        /// Start, stop and reset all take the project id, so runs are always addressed inside a
        /// project.
        /// </summary>
        void StartRun(int testRunId, int projId);
        void StopRun(int testRunId, int projId);
        void ResetTime(int testRunId, int projId);
        void UpdateRunStatus(int testRunId, string status, int updateUserId);
        void UpdateTestRunByTestRun(int testRunId);
        void UpdateCustomFieldsDefinition(int testRunId, int projectId, int deptId);

        /// <summary>
        /// Looks up the running run that matches this test, configuration, release and user.
        /// </summary>
        TestRun GetRunningTestRunByTestId(int testId, int testConfigId, int releaseId, int userId, int projId);

        /// <summary>
        /// A null release id is allowed; updateTestRun decides whether the run is also refreshed
        /// from its source.
        /// </summary>
        TestRun RestartRun(int testRunId, int userId, int? releaseId, bool updateTestRun);

        /// <summary>
        /// Update Run Items from test parameters. New TestItemSteps can be added to the test and must be added to TestRunItem.
        /// </summary>
        /// <param name="updateCompletedRun">Must be true only if no one uses this run. The run status will be updated to NotRun if there are new run items</param>
        /// <returns>Collection of added run items (empty in case when nothing added)</returns>
        IEnumerable<TestRunItem> UpdateRunItemsFromTestSet(int testRunId, List<TestParameterValue> parameters, bool updateCompletedRun);

        /// <summary>
        /// Applies the given run items to the run and returns the resulting items.
        /// </summary>
        IEnumerable<TestRunItem> UpdateRunItems(int testRunId, List<TestRunItem> runItems);

        void UpdateRunsByTestSet(int testSetId, int projId, int userId);

        /// <summary>
        /// The test id is optional, so a run can be added without being tied to a single test.
        /// </summary>
        TestRun Add(TestRun entity, int? testId);

        void UpdateTestRunByTestRunItem(int testRunItemId, int testRunId);

        /// <summary>
        /// With forceNewRunCreation true, a new run is created even when a matching one exists;
        /// parameters defaults to null.
        /// </summary>
        TestRun CreateRun(int? testId, int testSetId, int? testConfigId, int? releaseId, int? hostId, int? scheduleId,
            DateTime? runningSince, bool forceNewRunCreation, bool isSequential, List<TestParameterValue> parameters = null);

        /// <summary>
        /// Reports whether the run has changes, to be checked before calling the update methods.
        /// </summary>
        bool CheckChanges(int testRunId);
    }
}
