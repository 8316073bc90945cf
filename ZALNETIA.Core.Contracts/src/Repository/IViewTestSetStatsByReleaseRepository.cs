using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test set stats by release records, keyed by int.
    /// </summary>
    public interface IViewTestSetStatsByReleaseRepository : IDataRepository<ViewTestSetStatsByRelease, int>
    {
    }
}
