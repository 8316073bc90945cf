/*
 * Supplies fixed global settings for the service-manager job. The constructor sets the app code,
 * turns logging off, names the application and leaves workflow checks enabled. Get-only properties
 * the constructor does not set keep their type defaults: null, 0, false.
 */
using System;
using ZALNETIA.Common.Contracts;

namespace Bootstrapper
{
    public class ServiceManagerGlobalSettingsProvider : IGlobalSettingsProvider
    {
        public ServiceManagerGlobalSettingsProvider(string appCode)
        {
            AppCode = appCode;
            LogLevel = LogLevels.Off;
            ApplicationName = "ZALNETIA ServiceManager";
            DoNotCheckWorkflow = false;
        }
        /// <summary>
        /// Settable, and because the instance is registered as a singleton, any change is seen by
        /// every consumer.
        /// </summary>
        public string AppCode { get; set; }
        public string AppPort { get; }
        public int DefaultLimit { get; }
        public bool UseRegistrySettings { get; }
        public string RegistryHive { get; }
        public string PathToConfigurationFile { get; }
        public LogLevels LogLevel { get; }
        public bool DoNotCheckWorkflow { get; }
        public bool WriteLogToFile { get; }
        public string RootSitePath { get; set; }
        public string TsuDefaultTimeZone { get; set; }
        public string TsuLoginServerUrl { get; set; }
        public string ApplicationName { get; set; }
        /// <summary>
        /// Reads always return -1, and the setter discards whatever is assigned.
        /// </summary>
        public int SlowDbQueriesThreshold { get { return -1; } set { } }
        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }
        public bool IsEnterprise { get; }
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
