using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test stats by release records, keyed by int.
    /// </summary>
    public interface IViewTestStatsByReleaseRepository : IDataRepository<ViewTestStatsByRelease, int>
    {
    }
}
