using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test step version records, keyed by int.
    /// </summary>
    public interface ITestStepVersionRepository : IDataRepository<TestStepVersion, int>
    {
    }
}
