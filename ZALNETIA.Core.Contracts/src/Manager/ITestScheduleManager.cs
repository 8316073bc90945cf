using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for test schedule records, keyed by int.
    /// </summary>
    public interface ITestScheduleManager : IManagerContract<TestSchedule, int>
    {
    }
}
