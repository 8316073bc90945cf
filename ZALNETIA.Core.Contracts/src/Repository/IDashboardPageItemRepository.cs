using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for dashboard page item records, keyed by int.
    /// </summary>
    public interface IDashboardPageItemRepository : IDataRepository<DashboardPageItem, int>
    {
    }
}
