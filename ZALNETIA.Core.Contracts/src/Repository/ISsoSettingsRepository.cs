using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for sso setting records, keyed by int.
    /// </summary>
    public interface ISsoSettingsRepository : IDataRepository<SsoSetting, int>
    {
    }
}
