using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for agile task ad hoc records, keyed by int.
    /// </summary>
    public interface IAgileTaskRepository : IDataRepository<AgileTaskAdHoc, int>
    {
    }
}
