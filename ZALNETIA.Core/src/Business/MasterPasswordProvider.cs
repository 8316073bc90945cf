using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;

namespace ZALNETIA.Core.Business
{
    /// <summary>
    /// Reads the "MasterPassword" setting of the application (falling back to the shared server
    /// settings). No value means no encryption: LorbevelEncryptStrategy then passes text through.
    /// </summary>
    public class MasterPasswordProvider : IMasterPasswordProvider
    {
        private const string MasterPasswordKey = "MasterPassword";

        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IConfigProvider _configProvider;

        public MasterPasswordProvider(IGlobalSettingsProvider globalSettingsProvider, IConfigProvider configProvider)
        {
            _globalSettingsProvider = globalSettingsProvider;
            _configProvider = configProvider;
        }

        public string GetMasterPassword()
        {
            if (string.IsNullOrWhiteSpace(_globalSettingsProvider.AppCode))
            {
                return null;
            }
            return _configProvider.TryGetValue(_globalSettingsProvider.AppCode, MasterPasswordKey, out string value) ? value : null;
        }
    }
}
