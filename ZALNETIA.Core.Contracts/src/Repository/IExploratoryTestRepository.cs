/*
 * Adds StartRun, StopRun and ResetTime, each taking only a test id and returning nothing.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IExploratoryTestRepository : IDataRepository<ExploratoryTest, int>
    {
        void StartRun(int testId);

        void StopRun(int testId);

        void ResetTime(int testId);
    }
}
