/*
 * Adds start, stop and reset calls and status and aggregate updates for test runs by id. It also
 * adds an Add overload that takes a nullable test id alongside the run.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestRunsRepository : IDataRepository<TestRun, int>
    {
        void StartRun(int testRunId);

        void StopRun(int testRunId);

        void ResetTime(int testRunId);

        void UpdateRunStatus(int testRunId, string status, int updateUserId);

        void UpdateTestRunsByTestRun(int testRunId);

        new TestRun Add(TestRun entity, int? testId);

        void SpUpdateTestRunsByTestRunItem(int testRunItemId);
    }
}
