using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for bulletin records, keyed by int.
    /// </summary>
    public interface IBulletinRepository : IDataRepository<Bulletin, int>
    {
    }
}
