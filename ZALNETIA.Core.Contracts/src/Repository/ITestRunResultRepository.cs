using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test run result records, keyed by int.
    /// </summary>
    public interface ITestRunResultRepository : IDataRepository<TestRunResult, int>
    {
    }
}
