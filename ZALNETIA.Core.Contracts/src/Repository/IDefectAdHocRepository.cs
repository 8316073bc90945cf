using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for defect ad hoc records, keyed by int.
    /// </summary>
    public interface IDefectAdHocRepository : IDataRepository<DefectAdHoc, int>
    {
    }
}
