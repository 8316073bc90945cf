using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for functional spec stats by release records, keyed by int.
    /// </summary>
    public interface IViewFunctionalSpecStatsByReleaseRepository : IDataRepository<ViewFunctionalSpecStatsByRelease, int>
    {
    }
}
