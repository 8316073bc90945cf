using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for defect ad hoc records, keyed by int.
    /// </summary>
    public interface IDefectAdHocManager : IManagerContract<DefectAdHoc, int>
    {
    }
}
