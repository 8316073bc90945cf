// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using System;
using System.Collections.Generic;
using System.Web;
using Funq;
using ServiceStack.ServiceHost;
using ServiceStack.VirtualPath;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>Answers a request path with an ASP.NET-style handler instead of the routes; null to pass.</summary>
	public delegate IHttpHandler HttpHandlerResolverDelegate(string httpMethod, string pathInfo, string filePath);

	/// <summary>Turns an exception thrown by a service into the response (fork shape: with the HTTP request).</summary>
	public delegate object HandleServiceExceptionDelegate(IHttpRequest httpReq, object request, Exception ex);

	/// <summary>Writes the answer for an exception thrown outside a service (binding, filters, handlers).</summary>
	public delegate void HandleUncaughtExceptionDelegate(IHttpRequest httpReq, IHttpResponse httpRes, string operationName, Exception ex);

	/// <summary>A feature added to a host.</summary>
	public interface IPlugin
	{
		void Register(IAppHost appHost);
	}

	/// <summary>The running host as seen by plugins, runners and auth providers.</summary>
	public interface IAppHost : IResolver
	{
		EndpointHostConfig Config { get; }

		Container Container { get; }

		List<Action<IHttpRequest, IHttpResponse, object>> RequestFilters { get; }

		List<Action<IHttpRequest, IHttpResponse, object>> ResponseFilters { get; }

		List<HttpHandlerResolverDelegate> CatchAllHandlers { get; }

		List<IPlugin> Plugins { get; }

		IVirtualPathProvider VirtualPathProvider { get; set; }

		HandleServiceExceptionDelegate ServiceExceptionHandler { get; set; }

		HandleUncaughtExceptionDelegate ExceptionHandler { get; set; }

		void Register<T>(T instance);

		void RegisterAs<T, TAs>() where T : TAs;

		/// <summary>Adds a service (its actions and DTO routes), with extra routes for its request DTOs.</summary>
		void RegisterService(Type serviceType, params string[] atRestPaths);

		void LoadPlugin(params IPlugin[] plugins);

		IServiceRunner<TRequest> CreateServiceRunner<TRequest>(ActionContext actionContext);

		/// <summary>Runs when a request has been answered.</summary>
		void OnEndRequest();
	}
}
