using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for alert records, keyed by int.
    /// </summary>
    public interface IAlertTableRepository : IDataRepository<Alert, int>
    {
    }
}
