using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for report scheduler records, keyed by int.
    /// </summary>
    public interface IViewReportSchedulerRepository : IDataRepository<ViewReportScheduler, int>
    {
    }
}
