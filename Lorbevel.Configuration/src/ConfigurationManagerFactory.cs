/*
 * Wraps a configuration manager given at construction and returns that same instance from every
 * CreateConfigurationManager call.
 */
using System.Runtime.InteropServices;

namespace Lorbevel.Configuration
{
    [ComVisible(false)]
    public class ConfigurationManagerFactory : IConfigurationManagerFactory
    {
        private readonly IConfigurationManager _configurationManager;

        public ConfigurationManagerFactory(IConfigurationManager configurationManager)
        {
            _configurationManager = configurationManager;
        }

        /// <summary>
        /// Builds nothing new, so all callers share one manager.
        /// </summary>
        public IConfigurationManager CreateConfigurationManager()
        {
            return _configurationManager;
        }
    }
}
