using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test run stats by release records, keyed by int.
    /// </summary>
    public interface IViewTestRunStatsByReleaseRepository : IDataRepository<ViewTestRunStatsByRelease, int>
    {
    }
}
