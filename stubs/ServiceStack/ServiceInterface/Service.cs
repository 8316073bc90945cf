// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using ServiceStack.CacheAccess;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceInterface
{
	/// <summary>Base of services: the request context, request, response and resolving from the host.</summary>
	public class Service : IService, IServiceBase, IRequiresRequestContext, IDisposable
	{
		private IHttpRequest request;
		private IHttpResponse response;
		private ICacheClient cache;
		private IResolver resolver;

		public virtual IRequestContext RequestContext { get; set; }

		public virtual IResolver GetResolver()
		{
			return resolver ?? EndpointHost.AppHost;
		}

		public virtual Service SetResolver(IResolver value)
		{
			resolver = value;
			return this;
		}

		public virtual IAppHost GetAppHost()
		{
			return (resolver as IAppHost) ?? EndpointHost.AppHost;
		}

		public virtual T TryResolve<T>()
		{
			var current = GetResolver();
			return current == null ? default(T) : current.TryResolve<T>();
		}

		public virtual T Resolve<T>()
		{
			var value = TryResolve<T>();
			if (value == null)
				throw new InvalidOperationException("Could not resolve " + typeof(T).FullName);
			return value;
		}

		/// <summary>Another service, with this request's context.</summary>
		public virtual T ResolveService<T>()
		{
			var service = TryResolve<T>();
			var requiresContext = service as IRequiresRequestContext;
			if (requiresContext != null)
				requiresContext.RequestContext = RequestContext;
			return service;
		}

		public virtual IHttpRequest Request
		{
			get { return request ?? (request = RequestContext == null ? null : RequestContext.Get<IHttpRequest>()); }
		}

		public virtual IHttpResponse Response
		{
			get { return response ?? (response = RequestContext == null ? null : RequestContext.Get<IHttpResponse>()); }
		}

		public virtual ICacheClient Cache
		{
			get { return cache ?? (cache = ServiceExtensions.GetCacheClient(Request)); }
		}

		public virtual IAuthSession GetSession(bool reload = false)
		{
			return Request.GetSession(reload);
		}

		public virtual TUserSession SessionAs<TUserSession>()
		{
			return (TUserSession)GetSession();
		}

		/// <summary>
		/// Dispose does nothing in this stub, unlike ServiceStack's Service, which disposes the
		/// per-request resources it opened, such as its database connection.
		/// </summary>
		public virtual void Dispose()
		{
		}
	}
}
