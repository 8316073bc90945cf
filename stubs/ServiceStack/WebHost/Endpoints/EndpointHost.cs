// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using ServiceStack.ServiceHost;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>The host of the process (one per app domain, as in v3) and its settings.</summary>
	public static class EndpointHost
	{
		private static EndpointHostConfig config;

		public static IAppHost AppHost { get; internal set; }

		/// <summary>The current settings (created with defaults on first use).</summary>
		public static EndpointHostConfig Config
		{
			get { return config ?? (config = new EndpointHostConfig()); }
			internal set
			{
				config = value;
				if (value != null && value.MapExceptionToStatusCode != null)
					ExceptionExtensions.MapExceptionToStatusCode = value.MapExceptionToStatusCode;
			}
		}

		internal static EndpointHostConfig ConfigOrNull
		{
			get { return config; }
		}

		public static ServiceManager ServiceManager
		{
			get { return Config.ServiceManager; }
		}

		public static ServiceController ServiceController
		{
			get { return ServiceManager == null ? null : ServiceManager.ServiceController; }
		}

		/// <summary>Makes the host current with the service manager given (initialised here).</summary>
		public static void ConfigureHost(IAppHost appHost, string serviceName, ServiceManager serviceManager)
		{
			AppHost = appHost;
			var current = Config;
			current.ServiceName = serviceName;
			current.ServiceManager = serviceManager;
			Config = current;
			var basicAppHost = appHost as BasicAppHost;
			if (basicAppHost != null && basicAppHost.Container != null && serviceManager.Container != basicAppHost.Container)
				serviceManager.Container = basicAppHost.Container;
			serviceManager.Init();
		}
	}
}
