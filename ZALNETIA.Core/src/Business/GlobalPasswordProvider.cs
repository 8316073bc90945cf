using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Reads the "GlobalPassword" setting of the application (falling back to the shared server
    /// settings). No value, the default, turns the global password check of the login off.
    /// </summary>
    public class GlobalPasswordProvider : IGlobalPasswordProvider
    {
        private const string GlobalPasswordKey = "GlobalPassword";

        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;

        public GlobalPasswordProvider(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
        }

        public string GetGlobalPassword()
        {
            if (string.IsNullOrWhiteSpace(_globalSettingsProvider.AppCode))
            {
                return null;
            }
            return _configProvider.TryGetValue(_globalSettingsProvider.AppCode, GlobalPasswordKey, out string value) ? value : null;
        }
    }
}
