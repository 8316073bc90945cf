/*
 * Reads the host's configuration once, in the constructor, from ServiceStack's AppSettings and
 * uses a built-in fallback for each key that is missing. The values are exposed through
 * IGlobalSettingsProvider. Get-only properties stay fixed after construction. Properties with
 * setters can be overwritten by other code, and RootSitePath and TimeSpanBetweenServerAndDb are
 * never set here, so they keep their default values until assigned. IsEnterprise is recomputed
 * from the current AppCode on every read.
 */
using ZALNETIA.Common.Contracts;
using ServiceStack.Configuration;
using System;

namespace ralbeRio.Host
{
    public class AppSettingsProvider : IGlobalSettingsProvider
    {
        public AppSettingsProvider()
        {
            // Each Get call below returns the given fallback when the key is absent from the
            // application configuration, and the fallback also fixes the value's type.
            var appSettings = new AppSettings();

            AppCode = appSettings.Get("AppCode", "agSPPSC");
            AppPort = appSettings.Get("AppPort", "http://*:51634/");
            DefaultLimit = appSettings.Get("DefaultLimit", 25);
            UseRegistrySettings = appSettings.Get("UseRegistrySettings", true);
            RegistryHive = appSettings.Get("RegistryHive", "Pragmatic Software");
            PathToConfigurationFile = appSettings.Get("PathToConfigurationFile", "");
            LogLevel = appSettings.Get("LogLevel", LogLevels.Debug);
            DoNotCheckWorkflow = appSettings.Get("DoNotCheckWorkflow", false);
            WriteLogToFile = appSettings.Get("WriteLogToFile", false);
            // The null literal is cast so the generic Get can infer string as its type, which
            // leaves the time zone null when the key is absent.
            TsuDefaultTimeZone = appSettings.Get("TSUDefaultTimeZone", (string)null);
            TsuLoginServerUrl = appSettings.Get("TSULoginServerUrl", "");
            SlowDbQueriesThreshold = appSettings.Get("SlowDbQueriesThreshold", -1);
            // ApplicationName is a fixed value and is not read from configuration.
            ApplicationName = "QAC InternalAPI Service";
            UseInvalidationTasks = appSettings.Get("UseInvalidationTasks", true);
            // With no cache keys configured, the result is provider NoCache, an empty host and
            // password, and a port and expiry of 0.
            CachingSettings = new CachingSettings
            {
                Provider = appSettings.Get("CacheProvider", CacheProviders.NoCache),
                Host = appSettings.Get("CacheHost", ""),
                Port = appSettings.Get("CachePort", 0),
                Password = appSettings.Get("CachePassword", ""),
                Expiry = appSettings.Get("CacheExpiry", 0)
            };
            PersonPrivsCheckInterval = appSettings.Get("PersonPrivsCheckInterval", 0);
            PrimaryDeptId = appSettings.Get("PrimaryDeptId", 8162);
            SessionCookiesSameSiteMode = appSettings.Get("SessionCookiesSameSiteMode", CookiesSameSiteMode.None);
        }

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
        public int SlowDbQueriesThreshold { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }
        public bool UseInvalidationTasks { get; set; }
        /// <summary>
        /// This is false only when AppCode equals one of the two codes exactly, ignoring case under
        /// the current culture. The default "agSPPSC" gives true because only whole strings are
        /// compared, not prefixes, and a null AppCode also gives true.
        /// </summary>
        public bool IsEnterprise => !(string.Equals("agSP", AppCode, StringComparison.CurrentCultureIgnoreCase) ||
                                      string.Equals("agWIC", AppCode, StringComparison.CurrentCultureIgnoreCase));
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
