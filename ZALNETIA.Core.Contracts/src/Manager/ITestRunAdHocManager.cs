using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for test run ad hoc records, keyed by int.
    /// </summary>
    public interface ITestRunAdHocManager : IManagerContract<TestRunAdHoc, int>
    {
    }
}
