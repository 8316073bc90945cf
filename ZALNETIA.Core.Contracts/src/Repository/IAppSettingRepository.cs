using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for app setting records, keyed by int.
    /// </summary>
    public interface IAppSettingRepository : IDataRepository<AppSetting, int>
    {
    }
}
