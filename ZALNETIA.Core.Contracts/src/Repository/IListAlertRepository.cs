using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for list alert records, keyed by int.
    /// </summary>
    public interface IListAlertRepository : IDataRepository<ListAlert, int>
    {
    }
}
