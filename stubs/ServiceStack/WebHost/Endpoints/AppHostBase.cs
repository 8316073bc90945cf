// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using System;
using System.Reflection;
using System.Web;
using ServiceStack.WebHost.Endpoints.Support;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>
	/// Host served by ASP.NET: Web.config maps the handler path (e.g. path="api*") to
	/// ServiceStackHttpHandlerFactory, which hands each request to this host's pipeline.
	/// </summary>
	public abstract class AppHostBase : ServiceStackHost
	{
		protected AppHostBase(string serviceName, params Assembly[] assembliesWithServices)
			: base(serviceName, assembliesWithServices)
		{
		}

		/// <summary>The path below the application and below Config.ServiceStackHandlerFactoryPath ("/projects/1").</summary>
		public static string GetPathInfo(HttpContext context)
		{
			var request = context.Request;
			var path = request.Path ?? "/";
			var appPath = request.ApplicationPath ?? "/";
			if (appPath.Length > 1 && path.StartsWith(appPath, StringComparison.OrdinalIgnoreCase))
				path = path.Substring(appPath.Length);
			if (!path.StartsWith("/"))
				path = "/" + path;
			return StripHandlerPath(path);
		}

		/// <summary>Removes the leading "/{ServiceStackHandlerFactoryPath}" of the path when present.</summary>
		public static string StripHandlerPath(string path)
		{
			var handlerPath = EndpointHost.Config.ServiceStackHandlerFactoryPath;
			if (string.IsNullOrEmpty(handlerPath))
				return path;
			var prefix = "/" + handlerPath.Trim('/');
			if (path.Equals(prefix, StringComparison.OrdinalIgnoreCase))
				return "/";
			if (path.StartsWith(prefix + "/", StringComparison.OrdinalIgnoreCase))
				return path.Substring(prefix.Length);
			return path;
		}
	}

	/// <summary>ASP.NET handler factory of the host (registered in Web.config for the handler path).</summary>
	public class ServiceStackHttpHandlerFactory : IHttpHandlerFactory
	{
		public IHttpHandler GetHandler(HttpContext context, string requestType, string url, string pathTranslated)
		{
			return new ServiceStackHttpHandler();
		}

		public void ReleaseHandler(IHttpHandler handler)
		{
		}
	}

	/// <summary>Serves one ASP.NET request through the host's pipeline.</summary>
	public class ServiceStackHttpHandler : IHttpHandler
	{
		public void ProcessRequest(HttpContext context)
		{
			var req = new AspNetRequestWrapper(context, AppHostBase.GetPathInfo(context));
			var res = new AspNetResponseWrapper(context);
			RequestPipeline.Run(req, res, () => RequestPipeline.ProcessRequest(req, res));
		}

		public bool IsReusable
		{
			get { return false; }
		}
	}
}
