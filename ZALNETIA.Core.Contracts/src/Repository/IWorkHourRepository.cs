using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for work hour records, keyed by int.
    /// </summary>
    public interface IWorkHourRepository : IDataRepository<WorkHour, int>
    {
    }
}
