using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for dashboard page records, keyed by int.
    /// </summary>
    public interface IDashboardPageRepository : IDataRepository<DashboardPage, int>
    {
    }
}
