using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for test set ad hoc records, keyed by int.
    /// </summary>
    public interface ITestSetAdHocManager : IManagerContract<TestSetAdHoc, int>
    {
    }
}
