using ZALNETIA.Core.Contracts.Business;
using System.Runtime.InteropServices;

namespace Lorbevel.Configuration
{
    /// <summary>
    /// COM-visible, so COM clients can use it as IConfigurationManager.
    /// </summary>
    [ComVisible(true)]
    public class RegistryConfigurationManager : IConfigurationManager
    {
        private readonly IConfigProvider _configProvider;

        public RegistryConfigurationManager(IConfigProvider configProvider)
        {
            _configProvider = configProvider;
        }

        /// <summary>
        /// Read from the provider on every access and not cached here.
        /// </summary>
        public string CompanyName => _configProvider.CompanyName;

        public int AppCodesCount => _configProvider.AppCodesCount;

        /// <summary>
        /// Gets the value from the configuration for a given application code and key.
        /// </summary>
        /// <param name="appCode">The application code.</param>
        /// <param name="key">The key.</param>
        public string GetValue(string appCode, string key)
        {
            return _configProvider.GetValue(appCode, key);
        }

        /// <summary>
        /// Passes through the provider's result and out value unchanged; this class adds no default
        /// on a miss.
        /// </summary>
        public bool TryGetValue(string appCode, string key, out string value)
        {
            return _configProvider.TryGetValue(appCode, key, out value);
        }

        /// <summary>
        /// Sets the value in the configuration for a given application code and key.
        /// </summary>
        /// <param name="appCode">The application code.</param>
        /// <param name="key">The key.</param>
        /// <param name="value">The value.</param>
        public void SetValue(string appCode, string key, string value)
        {
            // Writes go straight to the provider, and callers sharing this instance see the change
            // on their next read.
            _configProvider.SetValue(appCode, key, value);
        }
    }
}
