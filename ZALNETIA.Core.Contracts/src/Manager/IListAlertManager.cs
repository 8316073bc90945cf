using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manager for list alert records, keyed by int.
    /// </summary>
    public interface IListAlertManager : IManagerContract<ListAlert, int>
    {
    }
}
