using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for storage records, keyed by int.
    /// </summary>
    public interface IStorageRepository : IDataRepository<Storage, int>
    {
    }
}
