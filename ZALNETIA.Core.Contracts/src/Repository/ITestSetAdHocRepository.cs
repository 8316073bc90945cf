using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for test set ad hoc records, keyed by int.
    /// </summary>
    public interface ITestSetAdHocRepository : IDataRepository<TestSetAdHoc, int>
    {
    }
}
