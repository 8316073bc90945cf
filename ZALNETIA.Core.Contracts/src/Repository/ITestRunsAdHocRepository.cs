using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test run ad hoc records, keyed by int.
    /// </summary>
    public interface ITestRunsAdHocRepository : IDataRepository<TestRunAdHoc, int>
    {
    }
}
