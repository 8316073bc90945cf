using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for list manager entity records, keyed by int.
    /// </summary>
    public interface IListManagerRepository : IDataRepository<ListManagerEntity, int>
    {
    }
}
