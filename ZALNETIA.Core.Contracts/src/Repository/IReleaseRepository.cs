using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for release records, keyed by int.
    /// </summary>
    public interface IReleaseRepository : IDataRepository<Release, int>
    {
    }
}
