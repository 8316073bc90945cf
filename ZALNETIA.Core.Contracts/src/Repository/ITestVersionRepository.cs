using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test version records, keyed by int.
    /// </summary>
    public interface ITestVersionRepository : IDataRepository<TestVersion, int>
    {
    }
}
