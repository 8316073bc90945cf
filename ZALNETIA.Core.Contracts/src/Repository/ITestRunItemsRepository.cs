/*
 * Adds a per-item status update carrying status, run time and user id, and a per-test stats
 * update.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestRunItemsRepository : IDataRepository<TestRunItem, int>
    {
        void SpUpdateTestRunItemStatus(int testRunItemId, string status, int runTime, int userId);

        void SpUpdateTestStats(int testId);
    }
}
