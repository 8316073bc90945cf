/*
 * Supplies global application settings, mostly by reading keys from the appSettings section of the
 * application configuration. The configuration-backed properties keep no field of their own and
 * look the key up on each access. Numeric and boolean settings are parsed with TryParse, so a
 * missing or malformed value gives 0 or false instead of an exception. Other members return fixed
 * values or are plain auto-properties with no configuration behind them.
 */
using ZALNETIA.Common.Contracts;
using System;
using System.Configuration;

namespace jalteRen.Manager
{
    public class AppSettingsProvider : IGlobalSettingsProvider
    {
        public string AppCode
        {
            // Returns null when the AppCode key is absent. The empty setter discards any value
            // assigned.
            get => ConfigurationManager.AppSettings["AppCode"];
            set {}
        }
           


        public string AppPort
        {
            get
            {
                throw new NotImplementedException();
            }

            
        }

        public int DefaultLimit
        {
            get
            {
                var limit = 0;
                // TryParse leaves limit at 0 on a missing or non-numeric value, so "abc" or ""
                // both give 0.
                int.TryParse(ConfigurationManager.AppSettings["DefaultLimit"], out limit);
                return limit;
            }
        }

        public bool UseRegistrySettings
        {
            get
            {
                bool use = false;
                // Only strings that bool.TryParse accepts count, such as "true" or "False" in any
                // letter case. Values like "1" or "yes" leave use at false.
                bool.TryParse(ConfigurationManager.AppSettings["UseRegistrySettings"], out use);
                return use;
            }
        }

        public string RegistryHive
        {
            get
            {
                return ConfigurationManager.AppSettings["RegistryHive"];
            }
        }

        public string PathToConfigurationFile
        {
            get
            {
                return ConfigurationManager.AppSettings["PathToConfigurationFile"];
            }
        }

        public LogLevels LogLevel
        {
            get
            {
                int logLevelInt = 0;
                // The parsed integer is cast straight to LogLevels. "2" therefore becomes the
                // LogLevels value 2, and a missing or unparsable key becomes the value 0.
                int.TryParse(ConfigurationManager.AppSettings["LogLevel"], out logLevelInt);
                return (LogLevels)logLevelInt;
            }
        }

        public bool DoNotCheckWorkflow
        {
            get
            {

                var dontcheckflow = false;
                bool.TryParse(ConfigurationManager.AppSettings["DoNotCheckWorkflow"], out dontcheckflow);
                return dontcheckflow;
            }
        }
		
		
		/// <summary>
		/// Get-only auto-property that nothing in this class assigns, so it reads false.
		/// </summary>
		public bool WriteLogToFile { get; }

        public string RootSitePath
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public string TsuDefaultTimeZone
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        public string TsuLoginServerUrl
        {
            get
            {
                throw new NotImplementedException();
            }

            set
            {
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Fixed values whose empty setters ignore assignments, so SlowDbQueriesThreshold always
        /// reads -1.
        /// </summary>
        public string ApplicationName { get => "ZALNETIA SSO Service";set {} }
        public int SlowDbQueriesThreshold { get => -1; set {} }
        /// <summary>
        /// These auto-properties have no configuration backing. They hold only what callers assign
        /// and start at their type defaults.
        /// </summary>
        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }

        public bool IsEnterprise { get => false; }
        /// <summary>
        /// Get-only and never assigned here, so it reads 0. SessionCookiesSameSiteMode below
        /// likewise keeps its type default.
        /// </summary>
        public int PrimaryDeptId { get; }

        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
