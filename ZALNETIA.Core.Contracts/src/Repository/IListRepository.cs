using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for list records, keyed by int.
    /// </summary>
    public interface IListRepository : IDataRepository<List, int>
    {
    }
}
