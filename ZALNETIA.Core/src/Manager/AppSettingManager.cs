/*
 * Reads and writes one application setting, whether the login page shows a save-password box, on
 * top of a base AppSetting manager. Both public methods look the row up through GetSetting, which
 * matches on the current app code from the global settings provider plus the setting name and type
 * code. Saving inserts a new row the first time and afterwards updates only when the stored text
 * changes.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Manager;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Manager
{
    public class AppSettingManager : ManagerDecoratorBase<AppSetting, int>, IAppSettingManager
    {
        private readonly IGlobalSettingsProvider _globalSettingsProvider;

        public AppSettingManager(IManagerContract<AppSetting, int> baseManager, IGlobalSettingsProvider globalSettingsProvider) : base(baseManager)
        {
            _globalSettingsProvider = globalSettingsProvider;
        }

        #region Overrides of ManagerDecoratorBase<AppSetting,int>

        /// <summary>
        /// Has no initializer and no constructor assignment, so it returns null.
        /// </summary>
        protected override Expression<Func<AppSetting, bool>> Filter { get; }

        public bool GetShowLoginSavePassword()
        {
            var appSetting = GetSetting("ShowLoginSavePasswordBox", "psAppSettingItem");

            // A missing row (null Value) or any value other than "N" gives true, so the box shows
            // by default. "n" also gives false because the comparison ignores case under the
            // current culture.
            return !string.Equals(appSetting?.Value, "N", StringComparison.CurrentCultureIgnoreCase);
        }

        public void SaveShowLoginSavePassword(bool value)
        {
            var appSetting = GetSetting("ShowLoginSavePasswordBox", "psAppSettingItem");
            var valueString = value ? "Y" : "N";

            if (appSetting == null)
            {
                var newAppSetting = new AppSetting
                {
                    AppCode = _globalSettingsProvider.AppCode,
                    SettingName = "ShowLoginSavePasswordBox",
                    FriendlyName = "ShowLoginSavePasswordBox",
                    Value = valueString,
                    IsDisplayed = "Y",
                    SettingTypeCode = "psAppSettingItem",
                    ColWidth = 0,
                    ColDataType = 0,
                    SortOrder = 1,
                };

                Add(newAppSetting);

                return;
            }

            // This comparison is exact and case-sensitive. A stored "n" saved as false therefore
            // differs from "N" and is rewritten as "N".
            if (appSetting.Value != valueString)
            {
                appSetting.Value = valueString;
                Update(appSetting);
            }
        }

        #endregion Overrides of ManagerDecoratorBase<AppSetting,int>

        #region Private methods

        private AppSetting GetSetting(string settingName, string settingTypeCode)
        {
            // Read once into a local so the filter expression captures a plain value instead of a
            // call on the provider.
            var appCode = _globalSettingsProvider.AppCode;

            // FirstOrDefault returns null when no row matches. With duplicate rows it returns
            // whichever one the collection yields first.
            return GetCollection(x =>
                                 x.AppCode == appCode &&
                                 x.SettingName == settingName &&
                                 x.SettingTypeCode == settingTypeCode)
                .FirstOrDefault();
        }

        #endregion Private methods
    }
}
