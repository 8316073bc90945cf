using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for agile task ad hoc records, keyed by int.
    /// </summary>
    public interface IAgileTaskAdHocManager : IManagerContract<AgileTaskAdHoc, int>
    {
    }
}
