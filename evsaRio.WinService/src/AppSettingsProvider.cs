/*
 * Supplies global settings to the service: the constructor reads the app code, registry flag,
 * registry hive and port from the process's appSettings section once, and every other member is
 * fixed to a constant, a default or an exception. WinService registers it as the container's
 * singleton IGlobalSettingsProvider, and StartHost later reads AppPort from it. Several getters
 * throw NotSupportedException, so any component that reads them fails at that point.
 */
using System;
using System.Configuration;
using ZALNETIA.Common.Contracts;

namespace evsaRio.WinService
{
    public class AppSettingsProvider : IGlobalSettingsProvider
    {
        private readonly string _appCode;

        public AppSettingsProvider()
        {
            var appSettings = ConfigurationManager.AppSettings;
            // The AppSettings indexer returns null for a missing key, so AppCode, RegistryHive and
            // AppPort are null when their keys are absent.
            _appCode = appSettings["AppCode"];
            // A missing key gives false. Any value other than true or false (case-insensitive,
            // surrounding white space allowed) throws FormatException and fails construction.
            UseRegistrySettings = Convert.ToBoolean(appSettings["UseRegistrySettings"]);
            RegistryHive = appSettings["RegistryHive"];
            AppPort = appSettings["AppPort"];
            ApplicationName = "QAC JIRA Connector WinService";

            DoNotCheckWorkflow = false;
        }

        public string AppCode
        {
            get { return _appCode; }
            // Assignments are discarded, so AppCode always returns the configured value.
            set { }
        }
        public string AppPort { get; private set; }
        public int DefaultLimit
        {
            get { throw new NotSupportedException(); }
        }
        public bool UseRegistrySettings { get; private set; }
        public string RegistryHive { get; private set; }
        public string PathToConfigurationFile
        {
            get { throw new NotSupportedException(); }
        }
        public LogLevels LogLevel
        {
            get { throw new NotSupportedException(); }
        }
        public bool DoNotCheckWorkflow { get; }
        public bool WriteLogToFile { get; }
        public string RootSitePath
        {
            get { throw new NotSupportedException(); }
            set { }
        }
        public string TsuDefaultTimeZone
        {
            get { throw new NotSupportedException(); }
            set { }
        }
        public string TsuLoginServerUrl
        {
            get { throw new NotSupportedException(); }
            set { }
        }
        public string ApplicationName { get; set; }
        public int SlowDbQueriesThreshold
        {
            // Always reads -1, and whatever is assigned is ignored.
            get { return -1; }
            set { }
        }
        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }
        public bool IsEnterprise { get; }
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
