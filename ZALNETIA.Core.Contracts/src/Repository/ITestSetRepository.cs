/*
 * Adds a stats update for one test set given its id.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestSetRepository : IDataRepository<TestSet, int>
    {
        void UpdateTestSetStats(int testSetId);
    }
}
