using System;
using ZALNETIA.Common.Contracts;

namespace Bootstrapper
{
	/// <summary>
	/// Class, presenting all global settings. Can be used as static (singleton) object, or initialized on-demand.
	/// </summary>
	public class GlobalSettingsProviderStub : IGlobalSettingsProvider
	{
		#region Implementation of IGlobalSettingsProvider

		/// <summary>
		/// Returns applied configuration file unique identifier. 
		/// </summary>
		public string AppCode { get; set; }

		/// <summary>
		/// Returns port for running rest server application. 
		/// </summary>
		public string AppPort
		{
			get
			{
				// Reading this property always throws, so callers of this stub must not depend on
				// it.
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Default limit of records returned by the quiery. Used if the limit is not specified in the quiery
		/// </summary>
		public int DefaultLimit
		{
			get
			{
				// Always throws; reports that omit a query limit cannot fall back on this value
				// here.
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Determines whether to use windows registry for sorage of some settings.
		/// </summary>
		public bool UseRegistrySettings
		{
			get
			{
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Type of registry hive that should be used for storage of settings. 
		/// </summary>
		public string RegistryHive
		{
			get
			{
				// Fixed value; it is returned whether or not registry settings are in use.
				return "Pragmatic Software";
			}
		}

		/// <summary>
		/// Returns path to configuration file.
		/// </summary>
		public string PathToConfigurationFile
		{
			get
			{
				// Always empty, so nothing may treat this as a real file path.
				return "";
			}
		}

		/// <summary>
		/// Log level of the server
		/// </summary>
		public LogLevels LogLevel
		{
			get
			{
				// Always throws; the log level must come from elsewhere.
				throw new NotImplementedException();
			}
		}

		/// <summary>
		/// Determines whether to force ignoring any workflow errors.
		/// </summary>
		public bool DoNotCheckWorkflow
		{
			get
			{
				// Workflow errors are always checked by this stub.
				return false;
			}
		}

		/// <summary>
		/// Determines whether to write the log to a file.
		/// </summary>
		public bool WriteLogToFile { get; }

		/// <summary>
		/// Both reading and writing throw, so even assigning this property fails.
		/// </summary>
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

		/// <summary>
		/// Time Zone
		/// </summary>
		public string TsuDefaultTimeZone { get; set; }

		/// <summary>
		/// Server Url
		/// </summary>
		public string TsuLoginServerUrl { get; set; }

		public string ApplicationName
		{
			get { return "QAC Report Engine"; }
			// The setter discards the value, so the name always reads back as the fixed text
			// above.
			set {
				// stub
			}
		}

		/// <summary>
		/// Slow query threshold ( -1 for disable)
		/// </summary>
		public int SlowDbQueriesThreshold
		{
			get { return -1; }
			// Any assigned threshold is discarded and -1 is always returned, keeping slow query
			// tracking off.
			set {
				// stub
			}
		}

		/// <summary>
		/// Time span between DB and returned from DB
		/// </summary>
		public TimeSpan TimeSpanBetweenServerAndDb { get; set; }

		/// <summary>
		/// Caching strategy
		/// </summary>
		public CachingSettings CachingSettings { get; set; }

		/// <summary>
		/// Person privileges update interval, in minutes
		/// </summary> 
		public int PersonPrivsCheckInterval { get; set; }

		/// <summary>
		/// Auto-property left at false unless a caller sets it.
		/// </summary>
		public bool UseInvalidationTasks { get; set; }

		/// <summary>
		/// Returns whether the server is running on the Enterprise platform
		/// </summary>
		public bool IsEnterprise { get; } = false;

		/// <see cref="IGlobalSettingsProvider.PrimaryDeptId"/>
		public int PrimaryDeptId { get; }

		/// <summary>
		/// SameSiteMode of the cookies the server is to use for sessions.
		/// </summary>
		public CookiesSameSiteMode SessionCookiesSameSiteMode { get; }

		#endregion
	}
}
