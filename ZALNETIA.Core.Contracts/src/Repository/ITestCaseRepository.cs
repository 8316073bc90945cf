using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test case records, keyed by int.
    /// </summary>
    public interface ITestCaseRepository : IDataRepository<TestCase, int>
    {
    }
}
