using ZALNETIA.Common.Domain.Views;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for alerts by user proj records, keyed by int.
    /// </summary>
    public interface IViewAlertsByUserProjRepository : IDataRepository<ViewAlertsByUserProj, int>
    {
    }
}
