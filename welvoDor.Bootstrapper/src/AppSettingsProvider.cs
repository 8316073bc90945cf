/*
 * Builds the global settings object at construction, reading keys from the application's
 * configuration through ServiceStack's AppSettings and using the given defaults when a key is
 * missing. The values read this way have private setters, so they are fixed once the object
 * exists. The properties with public setters start unset and are left for other code to fill.
 */
using ZALNETIA.Common.Contracts;
using ServiceStack.Configuration;

namespace welvoDor.Bootstrapper
{
    public class AppSettingsProvider : IGlobalSettingsProvider
    {
        public AppSettingsProvider()
        {
            var appSettings = new AppSettings();
            AppCode = appSettings.Get<string>("AppCode", "agspent");
            AppPort = appSettings.Get<string>("AppPort", "");
            DefaultLimit = appSettings.Get("DefaultLimit", 0);
            UseRegistrySettings = appSettings.Get("UseRegistrySettings", true);
            RegistryHive = appSettings.Get("RegistryHive", "Pragmatic Software");
            PathToConfigurationFile = appSettings.Get("PathToConfigurationFile", "");
            // The stored integer is cast straight to LogLevels, so any number is accepted, even
            // one with no named member.
            LogLevel = (LogLevels) appSettings.Get<int>("LogLevel", 0);

            // Fixed here rather than read from configuration, but its public setter lets callers
            // replace it.
            ApplicationName = "QAC SOAP service";

            DoNotCheckWorkflow = false;
            WriteLogToFile = false;
        }

        public string AppCode { get; set; }
        public string AppPort { get; private set; }
        public int DefaultLimit { get; private set; }
        public bool UseRegistrySettings { get; private set; }
        public string RegistryHive { get; private set; }
        public string PathToConfigurationFile { get; private set; }
        public string FEDir { get; set; }
        public LogLevels LogLevel { get; private set; }
        public bool DoNotCheckWorkflow { get; }
        public bool WriteLogToFile { get; }
        public string RootSitePath { get; set; }
        public string TsuDefaultTimeZone { get; set; }
        public string TsuLoginServerUrl { get; set; }
        public string ApplicationName { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }
        /// <summary>
        /// These three are getter-only and not assigned in the constructor, so they keep their
        /// type's default value.
        /// </summary>
        public bool IsEnterprise { get; }
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
        public int SlowDbQueriesThreshold { get; set; }
        public System.TimeSpan TimeSpanBetweenServerAndDb { get; set; }
    }
}
