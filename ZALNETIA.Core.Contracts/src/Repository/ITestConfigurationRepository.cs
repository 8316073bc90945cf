using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test configuration records, keyed by int.
    /// </summary>
    public interface ITestConfigurationRepository : IDataRepository<TestConfiguration, int>
    {
    }
}
