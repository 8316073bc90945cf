using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for bug stats by release records, keyed by int.
    /// </summary>
    public interface IViewBugStatsByReleaseRepository : IDataRepository<ViewBugStatsByRelease, int>
    {
    }
}
