/*
 * Supplies global settings from fixed values instead of real configuration, and the bootstrapper
 * registers it per scope as IGlobalSettingsProvider. Auto-properties keep whatever is assigned,
 * fixed getters return constants, and reading any member whose getter throws
 * NotImplementedException fails, so code using this provider can only rely on the first two kinds.
 */
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using System;

namespace Lorbevel.Bootstrapper
{
    public class GlobalSettingsProviderStub : IGlobalSettingsProvider
    {
        private string _appCode;
        /// <summary>
        /// Write-once: the first non-empty value sticks, so setting "A" and then "B" leaves "A";
        /// assigning null or an empty string leaves it empty, so a later value still gets stored.
        /// </summary>
        public string AppCode
        {
            get
            {
                return _appCode;
            }
            set
            {
                if (string.IsNullOrEmpty(_appCode))
                {
                    _appCode = value;
                }
            }
        }
        public string AppPort => throw new NotImplementedException();
        public string ApplicationName { get; set; }
        public int DefaultLimit => throw new NotImplementedException();
        public bool UseRegistrySettings => throw new NotImplementedException();
        public string RegistryHive => string.Empty;
        public string PathToConfigurationFile => string.Empty;
        public LogLevels LogLevel => throw new NotImplementedException();
        public bool DoNotCheckWorkflow => false;
        /// <summary>
        /// WriteLogToFile, IsEnterprise, PrimaryDeptId and SessionCookiesSameSiteMode have no
        /// setter, so they always read as their type's default value.
        /// </summary>
        public bool WriteLogToFile { get; }
        public string RootSitePath { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string DefaultTimeZone { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string TsuDefaultTimeZone { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        public string TsuLoginServerUrl { get => throw new NotImplementedException(); set => throw new NotImplementedException(); }
        /// <summary>
        /// Reads always return -1, and writes are discarded.
        /// </summary>
        public int SlowDbQueriesThreshold { get => -1; set { } }
        public TimeSpan TimeSpanBetweenServerAndDb { get; set; }
        public CachingSettings CachingSettings { get; set; }
        public int PersonPrivsCheckInterval { get; set; }
        public bool UseInvalidationTasks { get; set; }
        public bool IsEnterprise { get; }
        public int PrimaryDeptId { get; }
        public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }
    }
}
