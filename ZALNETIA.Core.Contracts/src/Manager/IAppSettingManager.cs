using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Reads and writes the show-login-save-password app setting.
    /// </summary>
    public interface IAppSettingManager : IManagerContract<AppSetting, int>
    {
        /// <summary>
        /// Get client preferences are values ​​are defined in AppSetting. 
        /// If not exist set default values true and save
        /// These values ​​are defined in SQL, insert script and also defined constant as default value
        /// </summary>
        /// <returns></returns>
        bool GetShowLoginSavePassword();

        /// <summary>
        /// Save client preferences are values ​​are defined in AppSetting                   
        /// </summary> 
        /// <param name="value"></param>
        void SaveShowLoginSavePassword(bool value);
    }
}
