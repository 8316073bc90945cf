using ZALNETIA.Common.Contracts;

using ServiceStack.Configuration;


namespace zenriVia.SettingsProvider {
    
    /// <summary>
    /// Every value is read once, in the constructor, so later changes to the config file are not
    /// picked up by an existing instance.
    /// </summary>
    public class AppSettingsProvider : IGlobalSettingsProvider {
           

        public AppSettingsProvider() {
            var settings = new AppSettings();
            // Appcode
            AppCode = settings.Get("AppCode", "melderix");
            // An empty string, not null, means no port was configured.
            AppPort = settings.Get("AppPort", "");

            DefaultLimit = settings.Get("DefaultLimit", 0);

            UseRegistrySettings = settings.Get("UseRegistrySettings", true);
            RegistryHive = settings.Get("RegistryHive", @"Contoso Labs");
            PathToConfigurationFile = settings.Get("PathToConfigurationFile", "");

            // The config value is read as an int and cast, so any number, even one with no named
            // LogLevels member, is accepted. Default 0 maps to the enum's zero value.
            LogLevel = (LogLevels)settings.Get("LogLevel", 0);
            // Fixed here and never read from config.
            ApplicationName = "QAC SOAP service";
        }

        public string AppCode { get; set; }

        /// <summary>
        /// Возвращает Порт, по которому слушает приложение.
        /// </summary>
        public string AppPort { get;  private set; }

        public int DefaultLimit { get; private set; }

        public bool UseRegistrySettings { get; private set; }

        /// <summary>
        /// registry branch location for setting values
        /// </summary>
        public string RegistryHive { get; private set; }

        /// <summary>
        /// Возвращает путь к конфигурационному файлу.
        /// </summary>
        public string PathToConfigurationFile { get; private set; }

        /// <summary>
        /// Рабочая папка приложения
        /// </summary>
        public string FEDir { get; set; }

        public LogLevels LogLevel { get; private set; }

        /// <summary>
        /// Has no setter, so it always holds false.
        /// </summary>
        public bool WriteLogToFile { get; }
        public string RootSitePath { get; set; }

        public string TsuDefaultTimeZone { get; set; }


        public string TsuLoginServerUrl { get; set; }

        public string ApplicationName { get; set; }
        public CachingSettings CachingSettings { get; set; }

        // Members of the newer settings contract; none is read from config here, so each keeps its
        // type default, as in the SOAP host's provider.
        public bool DoNotCheckWorkflow { get; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }
        public bool IsEnterprise { get; }
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
        public int SlowDbQueriesThreshold { get; set; }
        public System.TimeSpan TimeSpanBetweenServerAndDb { get; set; }
    }

}
