using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ZALNETIA.Common.Contracts;

namespace Lorbevel.Settings
{
    /// <summary>
    /// Hands out settings managers that read and write the Preferences store through the core
    /// preference manager, and keeps the prefetch lists they share.
    /// </summary>
    [ComVisible(false)]
    public class SettingsManagerFactory : ISettingsManagerFactory
    {
        private readonly IScopeSupportProvider _scopeSupportProvider;
        private readonly Dictionary<SettingLevel, string[]> _prefetches = new Dictionary<SettingLevel, string[]>();
        private readonly object _prefetchesLock = new object();

        public SettingsManagerFactory(IScopeSupportProvider scopeSupportProvider)
        {
            _scopeSupportProvider = scopeSupportProvider;
        }

        /// <summary>
        /// The manager reaches the database through the connection configured for its AppCode;
        /// the connection string is checked and kept on the manager.
        /// </summary>
        public ISettingsManager CreateSettingsManager(string connectionString)
        {
            if (connectionString == null)
            {
                throw new ArgumentNullException(nameof(connectionString));
            }

            return new SettingsManager(_scopeSupportProvider, this, connectionString);
        }

        /// <summary>
        /// Replaces the prefetch list of the level; managers load these codes in one go the first
        /// time they need the level.
        /// </summary>
        public void SetPrefetches(SettingLevel level, ref string[] list)
        {
            lock (_prefetchesLock)
            {
                _prefetches[level] = list == null ? new string[0] : list.Where(c => !string.IsNullOrEmpty(c)).ToArray();
            }
        }

        internal string[] GetPrefetches(SettingLevel level)
        {
            lock (_prefetchesLock)
            {
                string[] list;
                return _prefetches.TryGetValue(level, out list) ? list : new string[0];
            }
        }
    }
}
