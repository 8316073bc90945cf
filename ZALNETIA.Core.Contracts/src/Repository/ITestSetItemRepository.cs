using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test set item records, keyed by int.
    /// </summary>
    public interface ITestSetItemRepository : IDataRepository<TestSetItem, int>
    {
    }
}
