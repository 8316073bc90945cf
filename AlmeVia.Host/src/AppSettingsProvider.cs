/*
 * Reads application settings once, in the constructor, and falls back to a built-in default for
 * each key that is missing. Settable properties can be overwritten later. Properties with only a
 * getter or a private setter keep their constructor values. Properties never assigned here keep
 * their type defaults: WriteLogToFile and IsEnterprise are false, PrimaryDeptId is 0, and
 * ClientLogo, FEDir and RootSitePath are null. ApplicationName is fixed rather than read from
 * configuration.
 */
using System;
using ZALNETIA.Common.Contracts;
using ServiceStack.Configuration;

namespace AlmeVia.Host
{
    public class AppSettingsProvider : IGlobalSettingsProvider
    {
        private readonly string _appCode;

        public AppSettingsProvider()
        {
            // Each Get<T> call returns the second argument when the key is absent. LogLevel is
            // parsed into the LogLevels enum, which LorbevelDbLogger compares against on every
            // call.
            AppSettings appSettings = new AppSettings();
            this._appCode = appSettings.Get<string>("AppCode", "agSPPSC");
            this.AppPort = appSettings.Get<string>("AppPort", "http://*:51634/");
            this.DefaultLimit = appSettings.Get<int>("DefaultLimit", 25);
            this.DoNotCheckWorkflow = appSettings.Get<bool>("DoNotCheckWorkflow", false);
            this.RegistryHive = appSettings.Get<string>("RegistryHive", "Pragmatic Software");
            this.PathToConfigurationFile = appSettings.Get<string>("PathToConfigurationFile", "");
            this.LogLevel = appSettings.Get<LogLevels>("LogLevel", LogLevels.Debug);
            this.UseRegistrySettings = appSettings.Get<bool>("UseRegistrySettings", true);
            this.TsuDefaultTimeZone = appSettings.Get<string>("TSUDefaultTimeZone", null);
            this.TsuLoginServerUrl = appSettings.Get<string>("TSULoginServerUrl", string.Empty);
            // The defaults are -1 for SlowDbQueriesThreshold and 0 for PersonPrivsCheckInterval.
            this.SlowDbQueriesThreshold = appSettings.Get<int>("SlowDbQueriesThreshold", -1);
            this.PersonPrivsCheckInterval = appSettings.Get<int>("PersonPrivsCheckInterval", 0);
            this.ApplicationName = "QAC REST Service";
        }

        /// <summary>
        /// The setter is empty, so assignments to AppCode are silently discarded and the configured
        /// value always remains.
        /// </summary>
        public string AppCode
        {
            get => _appCode;
            set { }
        }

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

        public string TsuLoginServerUrl {  get; set; }

        public string ApplicationName { get; set; }

        public int SlowDbQueriesThreshold { get; set; }

        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }

        public CachingSettings CachingSettings { get; set; }

        public int PersonPrivsCheckInterval { get; set; }

        public bool UseInvalidationTasks { get; set; }

        /// <summary>
        /// IsEnterprise, PrimaryDeptId and SessionCookiesSameSiteMode are getter-only and never
        /// assigned, so they always return their type defaults.
        /// </summary>
        public bool IsEnterprise { get; }

        public int PrimaryDeptId { get; }

        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }

        public string ClientLogo { get; private set; }
    }
}
