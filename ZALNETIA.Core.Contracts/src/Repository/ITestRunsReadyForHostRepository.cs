using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test run records, keyed by int.
    /// </summary>
    public interface ITestRunsReadyForHostRepository : IDataRepository<TestRun, int>
    {
    }
}
