using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for sort records, keyed by int.
    /// </summary>
    public interface ISortRepository : IDataRepository<Sort, int>
    {
    }
}
