/*
 * Application-wide settings: the app's identity and port, the default list limit, where
 * configuration is read from (registry or file), logging, time zone and login server, database
 * timing, caching and cookie options. Some members can be set and others are read-only.
 */
using System;

namespace ZALNETIA.Common.Contracts
{
    public interface IGlobalSettingsProvider
    {
        string AppCode { get; set; }

        string AppPort { get; }

        int DefaultLimit { get; }

        bool UseRegistrySettings { get; }

        string RegistryHive { get; }

        string PathToConfigurationFile { get; }

        /// <summary>
        /// Typed as LogLevels from ILogger.cs, so its Off member is also a valid setting here.
        /// </summary>
        LogLevels LogLevel { get; }

        bool DoNotCheckWorkflow { get; }

        bool WriteLogToFile { get; }

        string RootSitePath { get; set; }

        string TsuDefaultTimeZone { get; set; }

        string TsuLoginServerUrl { get; set; }

        string ApplicationName { get; set; }

        int SlowDbQueriesThreshold { get; set; }

        TimeSpan TimeSpanBetweenServerAndDb { get; set; }

        CachingSettings CachingSettings { get; set; }

        int PersonPrivsCheckInterval { get; set; }

        bool UseInvalidationTasks { get; set; }

        bool IsEnterprise { get; }

        int PrimaryDeptId { get; }

        CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
