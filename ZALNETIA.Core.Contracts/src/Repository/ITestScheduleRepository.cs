using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test schedule records, keyed by int.
    /// </summary>
    public interface ITestScheduleRepository : IDataRepository<TestSchedule, int>
    {
    }
}
