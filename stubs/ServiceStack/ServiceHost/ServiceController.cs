// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using Funq;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceHost
{
	/// <summary>Services of some assemblies, with their container and their routes.</summary>
	public class ServiceManager
	{
		public ServiceManager(params Assembly[] assembliesWithServices)
			: this(new Container(), assembliesWithServices)
		{
		}

		public ServiceManager(Container container, params Assembly[] assembliesWithServices)
		{
			Container = container ?? new Container();
			AssembliesWithServices = assembliesWithServices ?? new Assembly[0];
			ServiceController = new ServiceController(this);
		}

		public Container Container { get; set; }

		public Assembly[] AssembliesWithServices { get; private set; }

		public ServiceController ServiceController { get; private set; }

		/// <summary>Registers every service of the assemblies (their actions and their DTOs' routes).</summary>
		public void Init()
		{
			foreach (var assembly in AssembliesWithServices)
			{
				Type[] types;
				try
				{
					types = assembly.GetTypes();
				}
				catch (ReflectionTypeLoadException ex)
				{
					types = ex.Types.Where(t => t != null).ToArray();
				}
				foreach (var type in types)
				{
					if (ServiceController.IsServiceType(type))
						RegisterService(type);
				}
			}
		}

		public void RegisterService(Type serviceType)
		{
			ServiceController.RegisterService(serviceType);
			if (!Container.Exists(serviceType))
				Container.RegisterAutoWiredType(serviceType);
		}
	}

	/// <summary>Actions by (verb, request type), the route table, and the execution of a request DTO.</summary>
	public class ServiceController
	{
		private static readonly string[] ActionVerbs = { HttpMethods.Get, HttpMethods.Post, HttpMethods.Put, HttpMethods.Delete, HttpMethods.Patch, HttpMethods.Options, HttpMethods.Head, ActionContext.AnyAction };

		private readonly ServiceManager serviceManager;
		private readonly Dictionary<string, ActionContext> actions = new Dictionary<string, ActionContext>();
		private readonly Dictionary<string, IServiceRunner> runners = new Dictionary<string, IServiceRunner>();
		private readonly HashSet<Type> routedTypes = new HashSet<Type>();

		public ServiceController(ServiceManager serviceManager)
		{
			this.serviceManager = serviceManager;
			RestPathMap = new Dictionary<string, List<RestPath>>();
			RequestTypeServiceMap = new Dictionary<Type, Type>();
			ServiceTypes = new HashSet<Type>();
		}

		/// <summary>Routes grouped by their first literal segment (lower case).</summary>
		public Dictionary<string, List<RestPath>> RestPathMap { get; private set; }

		public Dictionary<Type, Type> RequestTypeServiceMap { get; private set; }

		public HashSet<Type> ServiceTypes { get; private set; }

		public IEnumerable<Type> RequestTypes
		{
			get { return RequestTypeServiceMap.Keys; }
		}

		public static bool IsServiceType(Type type)
		{
			return type.IsClass && !type.IsAbstract && !type.ContainsGenericParameters && typeof(IService).IsAssignableFrom(type);
		}

		/// <summary>Registers the public one-argument Get/Post/Put/Delete/Patch/Options/Head/Any methods of the service.</summary>
		public void RegisterService(Type serviceType)
		{
			ServiceTypes.Add(serviceType);
			var classRequestFilters = serviceType.GetCustomAttributes(true).OfType<IHasRequestFilter>().ToArray();
			var classResponseFilters = serviceType.GetCustomAttributes(true).OfType<IHasResponseFilter>().ToArray();

			// A method that hides one of a base class (new) is the one that serves its request.
			var declaredBy = new Dictionary<string, Type>();
			foreach (var method in serviceType.GetMethods(BindingFlags.Public | BindingFlags.Instance))
			{
				var verb = method.Name.ToUpperInvariant();
				if (!ActionVerbs.Contains(verb) || method.IsGenericMethodDefinition)
					continue;
				var parameters = method.GetParameters();
				if (parameters.Length != 1)
					continue;
				var requestType = parameters[0].ParameterType;
				if (requestType == typeof(object) || requestType.IsValueType || requestType == typeof(string))
					continue;

				var id = ActionContext.Key(verb, requestType);
				if (declaredBy.TryGetValue(id, out var hiding) && hiding.IsSubclassOf(method.DeclaringType))
					continue;
				declaredBy[id] = method.DeclaringType;
				var context = new ActionContext
				{
					Id = id,
					RequestType = requestType,
					ServiceType = serviceType,
					ServiceAction = CreateInvoker(method),
					RequestFilters = classRequestFilters.Concat(method.GetCustomAttributes(true).OfType<IHasRequestFilter>()).ToArray(),
					ResponseFilters = classResponseFilters.Concat(method.GetCustomAttributes(true).OfType<IHasResponseFilter>()).ToArray(),
				};
				lock (actions)
					actions[context.Id] = context;
				RequestTypeServiceMap[requestType] = serviceType;
				RegisterRoutes(requestType);
			}
		}

		private static Func<object, object, object> CreateInvoker(MethodInfo method)
		{
			var instance = Expression.Parameter(typeof(object), "instance");
			var request = Expression.Parameter(typeof(object), "request");
			var call = Expression.Call(Expression.Convert(instance, method.DeclaringType), method, Expression.Convert(request, method.GetParameters()[0].ParameterType));
			Expression body = method.ReturnType == typeof(void)
				? (Expression)Expression.Block(call, Expression.Constant(null, typeof(object)))
				: Expression.Convert(call, typeof(object));
			return Expression.Lambda<Func<object, object, object>>(body, instance, request).Compile();
		}

		/// <summary>Adds the [Route]s of the request DTO type (once).</summary>
		public void RegisterRoutes(Type requestType)
		{
			lock (routedTypes)
			{
				if (!routedTypes.Add(requestType))
					return;
			}
			foreach (RouteAttribute route in requestType.GetCustomAttributes(typeof(RouteAttribute), true))
				RegisterRestPath(new RestPath(requestType, route.Path, route.Verbs, route.Summary, route.Notes));
		}

		public void RegisterRestPath(RestPath restPath)
		{
			lock (RestPathMap)
			{
				List<RestPath> list;
				if (!RestPathMap.TryGetValue(restPath.FirstMatchHashKey, out list))
					RestPathMap[restPath.FirstMatchHashKey] = list = new List<RestPath>();
				if (!list.Any(x => x.RequestType == restPath.RequestType && string.Equals(x.Path, restPath.Path, StringComparison.OrdinalIgnoreCase) && x.AllowedVerbs == restPath.AllowedVerbs))
					list.Add(restPath);
			}
		}

		/// <summary>The best route for the verb and path; null when none matches.</summary>
		public RestPath GetRestPathForRequest(string httpMethod, string pathInfo)
		{
			var parts = RestPath.SplitPath(pathInfo);
			var candidates = new List<RestPath>();
			lock (RestPathMap)
			{
				List<RestPath> list;
				if (parts.Length > 0 && RestPathMap.TryGetValue(parts[0].ToLowerInvariant(), out list))
					candidates.AddRange(list);
				if (RestPathMap.TryGetValue(string.Empty, out list))
					candidates.AddRange(list);
			}
			return candidates
				.Where(x => x.PathComponentsCount == parts.Length && x.AllowsVerb(httpMethod) && x.Match(pathInfo) != null)
				.OrderByDescending(x => x.Score)
				.ThenBy(x => x.AllowsAllVerbs ? 1 : 0)
				.FirstOrDefault();
		}

		/// <summary>True when some route matches the path with another verb (405 rather than 404).</summary>
		public bool PathExistsForOtherVerb(string pathInfo)
		{
			lock (RestPathMap)
				return RestPathMap.Values.SelectMany(x => x).Any(x => x.Match(pathInfo) != null);
		}

		public ActionContext GetAction(Type requestType, string httpMethod)
		{
			lock (actions)
			{
				ActionContext context;
				if (actions.TryGetValue(ActionContext.Key(httpMethod ?? HttpMethods.Get, requestType), out context))
					return context;
				if (actions.TryGetValue(ActionContext.Key(ActionContext.AnyAction, requestType), out context))
					return context;
				return null;
			}
		}

		/// <summary>
		/// Runs the action for the DTO and verb: the service comes from the container (with the request
		/// context injected), the runner from the host's CreateServiceRunner.
		/// </summary>
		public object Execute(object request, IRequestContext requestContext, string httpMethod)
		{
			var requestType = request.GetType();
			var action = GetAction(requestType, httpMethod);
			if (action == null)
				throw new NotImplementedException(string.Format("Could not find method named {0}({1}) or Any({1}) on Service {2}",
					httpMethod, requestType.Name, RequestTypeServiceMap.ContainsKey(requestType) ? RequestTypeServiceMap[requestType].Name : "(none)"));

			var service = CreateService(action.ServiceType, requestContext);
			try
			{
				return GetRunner(action).Process(requestContext, service, request);
			}
			finally
			{
				var disposable = service as IDisposable;
				if (disposable != null && !serviceManager.Container.Exists(action.ServiceType))
					disposable.Dispose();
			}
		}

		public object CreateService(Type serviceType, IRequestContext requestContext)
		{
			var container = serviceManager.Container;
			var service = container.TryResolve(serviceType);
			if (service == null)
				service = container.AutoWireFactory(serviceType)(container);
			var requiresContext = service as IRequiresRequestContext;
			if (requiresContext != null)
				requiresContext.RequestContext = requestContext;
			return service;
		}

		private static readonly MethodInfo CreateRunnerMethod = typeof(ServiceController).GetMethod("CreateRunner", BindingFlags.NonPublic | BindingFlags.Static);

		private IServiceRunner GetRunner(ActionContext action)
		{
			lock (runners)
			{
				IServiceRunner runner;
				if (runners.TryGetValue(action.Id, out runner))
					return runner;
				runner = (IServiceRunner)CreateRunnerMethod.MakeGenericMethod(action.RequestType).Invoke(null, new object[] { action });
				runners[action.Id] = runner;
				return runner;
			}
		}

		private static IServiceRunner CreateRunner<TRequest>(ActionContext action)
		{
			var appHost = EndpointHost.AppHost;
			return appHost != null
				? appHost.CreateServiceRunner<TRequest>(action)
				: new ServiceRunner<TRequest>(null, action);
		}
	}

	/// <summary>A service that is given the request context before it runs.</summary>
	public interface IRequiresRequestContext
	{
		IRequestContext RequestContext { get; set; }
	}
}
