/*
 * TestHost repository with UpdateActivityStatus, declared identically in ITestHostRepository.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITableTestHostRepository : IDataRepository<TestHost, int>
    {
        void UpdateActivityStatus(int hostId, string status);
    }
}
