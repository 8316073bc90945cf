using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for list records, keyed by int.
    /// </summary>
    public interface IListManager : IManagerContract<List, int>
    {
    }
}
