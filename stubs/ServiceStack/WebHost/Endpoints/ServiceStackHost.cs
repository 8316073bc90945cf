// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Funq;
using ServiceStack.ServiceHost;
using ServiceStack.VirtualPath;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>
	/// What AppHostBase (ASP.NET) and the HttpListener hosts share: the service manager over the
	/// service assemblies, Configure(Container), filters, plugins, runners, and Init.
	/// </summary>
	public abstract class ServiceStackHost : IAppHost, IDisposable
	{
		private readonly List<Action<IHttpRequest, IHttpResponse, object>> requestFilters = new List<Action<IHttpRequest, IHttpResponse, object>>();
		private readonly List<Action<IHttpRequest, IHttpResponse, object>> responseFilters = new List<Action<IHttpRequest, IHttpResponse, object>>();
		private readonly List<HttpHandlerResolverDelegate> catchAllHandlers = new List<HttpHandlerResolverDelegate>();
		private readonly List<IPlugin> plugins = new List<IPlugin>();

		protected ServiceStackHost(string serviceName, params Assembly[] assembliesWithServices)
		{
			ServiceName = serviceName;
			ServiceManager = new ServiceManager(new Container(), assembliesWithServices);
			var config = new EndpointHostConfig { ServiceName = serviceName, ServiceManager = ServiceManager };
			EndpointHost.Config = config;
			EndpointHost.AppHost = this;
			// Only the predefined-routes plugin is added by default in this stub, whereas the
			// library's host also starts with other default plugins, such as the HTML, CSV and
			// metadata features.
			plugins.Add(new PredefinedRoutesFeature());
		}

		public string ServiceName { get; private set; }

		public ServiceManager ServiceManager { get; private set; }

		public bool IsInitialized { get; private set; }

		public EndpointHostConfig Config
		{
			get { return EndpointHost.Config; }
		}

		public Container Container
		{
			get { return ServiceManager.Container; }
		}

		public List<Action<IHttpRequest, IHttpResponse, object>> RequestFilters
		{
			get { return requestFilters; }
		}

		public List<Action<IHttpRequest, IHttpResponse, object>> ResponseFilters
		{
			get { return responseFilters; }
		}

		public List<HttpHandlerResolverDelegate> CatchAllHandlers
		{
			get { return catchAllHandlers; }
		}

		public List<IPlugin> Plugins
		{
			get { return plugins; }
		}

		public IVirtualPathProvider VirtualPathProvider { get; set; }

		public HandleServiceExceptionDelegate ServiceExceptionHandler { get; set; }

		public HandleUncaughtExceptionDelegate ExceptionHandler { get; set; }

		/// <summary>Registers the host's own dependencies; runs inside Init after the services are registered.</summary>
		public abstract void Configure(Container container);

		/// <summary>Registers the services, runs Configure, then loads the plugins.</summary>
		public virtual void Init()
		{
			if (IsInitialized)
				return;
			EndpointHost.AppHost = this;
			ServiceManager.Init();
			Configure(Container);
			var config = EndpointHost.Config;
			if (config.ServiceManager == null)
				config.ServiceManager = ServiceManager;
			LoadPlugin(plugins.ToArray());
			IsInitialized = true;
		}

		/// <summary>Replaces the settings (the service manager is kept).</summary>
		public void SetConfig(EndpointHostConfig config)
		{
			if (config.ServiceName == null)
				config.ServiceName = ServiceName;
			if (config.ServiceManager == null)
				config.ServiceManager = ServiceManager;
			EndpointHost.Config = config;
		}

		private readonly HashSet<IPlugin> loadedPlugins = new HashSet<IPlugin>();

		public void LoadPlugin(params IPlugin[] pluginsToLoad)
		{
			foreach (var plugin in pluginsToLoad)
			{
				if (plugin == null || !loadedPlugins.Add(plugin))
					continue;
				if (!plugins.Contains(plugin))
					plugins.Add(plugin);
				plugin.Register(this);
			}
		}

		public void RegisterService(Type serviceType, params string[] atRestPaths)
		{
			ServiceManager.RegisterService(serviceType);
			if (atRestPaths == null)
				return;
			var controller = ServiceManager.ServiceController;
			foreach (var requestType in controller.RequestTypeServiceMap.Where(x => x.Value == serviceType).Select(x => x.Key).ToList())
			{
				foreach (var path in atRestPaths)
					controller.RegisterRestPath(new RestPath(requestType, path));
			}
		}

		public void Register<T>(T instance)
		{
			Container.Register(instance);
		}

		public void RegisterAs<T, TAs>() where T : TAs
		{
			Container.RegisterAutoWiredAs<T, TAs>();
		}

		/// <summary>From the container (its adapter included); default(T) when nothing answers.</summary>
		public virtual T TryResolve<T>()
		{
			return Container.TryResolve<T>();
		}

		public virtual T Resolve<T>()
		{
			return Container.Resolve<T>();
		}

		public virtual IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext)
		{
			return new ServiceRunner<TRequest>(this, actionContext);
		}

		public virtual void OnEndRequest()
		{
		}

		public virtual void Dispose()
		{
			if (Container != null)
				Container.Dispose();
			if (ReferenceEquals(EndpointHost.AppHost, this))
				EndpointHost.AppHost = null;
		}
	}

	/// <summary>A host without HTTP serving: a container and a service manager (used to render pages outside a request).</summary>
	public class BasicAppHost : IAppHost
	{
		public BasicAppHost()
		{
			Container = new Container();
			RequestFilters = new List<Action<IHttpRequest, IHttpResponse, object>>();
			ResponseFilters = new List<Action<IHttpRequest, IHttpResponse, object>>();
			CatchAllHandlers = new List<HttpHandlerResolverDelegate>();
			Plugins = new List<IPlugin>();
		}

		public EndpointHostConfig Config
		{
			get { return EndpointHost.Config; }
		}

		public Container Container { get; set; }

		public List<Action<IHttpRequest, IHttpResponse, object>> RequestFilters { get; private set; }

		public List<Action<IHttpRequest, IHttpResponse, object>> ResponseFilters { get; private set; }

		public List<HttpHandlerResolverDelegate> CatchAllHandlers { get; private set; }

		public List<IPlugin> Plugins { get; private set; }

		public IVirtualPathProvider VirtualPathProvider { get; set; }

		public HandleServiceExceptionDelegate ServiceExceptionHandler { get; set; }

		public HandleUncaughtExceptionDelegate ExceptionHandler { get; set; }

		public void Register<T>(T instance)
		{
			Container.Register(instance);
		}

		public void RegisterAs<T, TAs>() where T : TAs
		{
			Container.RegisterAutoWiredAs<T, TAs>();
		}

		public void RegisterService(Type serviceType, params string[] atRestPaths)
		{
			if (Config.ServiceManager != null)
				Config.ServiceManager.RegisterService(serviceType);
		}

		public void LoadPlugin(params IPlugin[] plugins)
		{
			foreach (var plugin in plugins)
			{
				Plugins.Add(plugin);
				plugin.Register(this);
			}
		}

		public T TryResolve<T>()
		{
			return Container.TryResolve<T>();
		}

		public IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext)
		{
			return new ServiceRunner<TRequest>(this, actionContext);
		}

		public void OnEndRequest()
		{
		}
	}
}
