/*
 * Keeps the NotificationServerUrl value of the ConnectorSettings section current while the process
 * runs. The static constructor reads the value and watches the executable's config file for
 * writes; on each write the section is reloaded, and NotificationServerUrlChanged is raised only
 * when the value differs from the one held.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;

namespace evsaRio.Utils
{
    public static class ConfigChangesWatcher
    {
        private static NameValueCollection _section;
        private static object _nsuLock = new object();
        private static string _notificationServerUrl;
        private static FileSystemWatcher _fileSystemWatcher;

        /// <summary>
        /// Runs on first use of the class, such as the first subscription to the event, which is
        /// when watching starts.
        /// </summary>
        static ConfigChangesWatcher()
        {
            _section = (NameValueCollection)ConfigurationManager.GetSection("ConnectorSettings");

            _notificationServerUrl = _section["NotificationServerUrl"];

            Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            string configFilePath = config.FilePath;

            string configDirPath = Path.GetDirectoryName(configFilePath);
            string configFileName = Path.GetFileName(configFilePath);

            _fileSystemWatcher = new FileSystemWatcher(configDirPath, configFileName);
            _fileSystemWatcher.NotifyFilter = NotifyFilters.LastWrite;

            _fileSystemWatcher.Changed += FileSystemWatcherOnChanged;
            _fileSystemWatcher.EnableRaisingEvents = true;
        }

        public static event EventHandler<EventArgs> NotificationServerUrlChanged;

        private static void FileSystemWatcherOnChanged(object sender, FileSystemEventArgs e)
        {
            ConfigurationManager.RefreshSection("ConnectorSettings");
            _section = (NameValueCollection)ConfigurationManager.GetSection("ConnectorSettings");
            // One save can raise several Changed events on worker threads; the lock and the
            // comparison let only one of them report a given new value.
            lock (_nsuLock)
            {
                if (_notificationServerUrl != _section["NotificationServerUrl"])
                {
                    _notificationServerUrl = _section["NotificationServerUrl"];
                    InvokeNotificationServerUrlChanged();
                }
            }
        }

        private static void InvokeNotificationServerUrlChanged()
        {
            // Copied to a local so that a handler removed between the null check and the call
            // cannot cause a null invocation; sender is null because the class is static.
            var handler = NotificationServerUrlChanged;

            if (handler != null)
                handler(null, EventArgs.Empty);
        }
    }
}
