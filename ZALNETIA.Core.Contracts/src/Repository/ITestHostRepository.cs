/*
 * Adds UpdateActivityStatus, taking a host id and a status string.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface ITestHostRepository : IDataRepository<TestHost, int>
    {
        void UpdateActivityStatus(int hostId, string status);
    }
}
