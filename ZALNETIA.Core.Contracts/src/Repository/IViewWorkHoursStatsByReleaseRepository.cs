using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for work hours stats by release records, keyed by int.
    /// </summary>
    public interface IViewWorkHoursStatsByReleaseRepository : IDataRepository<ViewWorkHoursStatsByRelease, int>
    {
    }
}
