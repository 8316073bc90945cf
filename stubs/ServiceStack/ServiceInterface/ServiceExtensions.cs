// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using ServiceStack.CacheAccess;
using ServiceStack.CacheAccess.Providers;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceInterface
{
	/// <summary>
	/// Sessions of a request: kept in the host's ICacheClient under SessionFeature.GetSessionKey(id)
	/// (the id from the ss-id/ss-pid cookie), and in the request items while it runs.
	/// </summary>
	public static class ServiceExtensions
	{
		public const string RequestItemsSessionKey = "__session";

		private static readonly ICacheClient DefaultCache = new MemoryCacheClient();

		/// <summary>The host's ICacheClient, else a process-wide memory cache.</summary>
		public static ICacheClient GetCacheClient(this IHttpRequest httpReq)
		{
			var cache = httpReq != null ? httpReq.TryResolve<ICacheClient>() : null;
			if (cache == null && EndpointHost.AppHost != null)
				cache = EndpointHost.AppHost.TryResolve<ICacheClient>();
			return cache ?? DefaultCache;
		}

		public static ICacheClient GetCacheClient(this IServiceBase service)
		{
			return GetCacheClient(service.RequestContext == null ? null : service.RequestContext.Get<IHttpRequest>());
		}

		/// <summary>The session of the request: from the request items, else the cache, else a new one from AuthFeature's session factory.</summary>
		public static IAuthSession GetSession(this IHttpRequest httpReq, bool reload = false)
		{
			if (httpReq == null)
				return null;

			object cached;
			if (!reload && httpReq.Items.TryGetValue(RequestItemsSessionKey, out cached) && cached != null)
				return (IAuthSession)cached;

			var sessionId = httpReq.GetSessionId();
			var session = sessionId == null ? null : httpReq.GetCacheClient().Get<IAuthSession>(SessionFeature.GetSessionKey(sessionId));
			if (session == null)
			{
				session = AuthService.GetSessionFactory()();
				session.Id = sessionId;
				session.CreatedAt = session.LastModified = DateTime.UtcNow;
			}
			httpReq.Items[RequestItemsSessionKey] = session;
			return session;
		}

		public static IAuthSession GetSession(this IServiceBase service, bool reload = false)
		{
			return service.RequestContext.Get<IHttpRequest>().GetSession(reload);
		}

		/// <summary>Stores the session in the cache under the request's session id (default expiry: SessionFeature.DefaultSessionExpiry).</summary>
		public static void SaveSession(this IHttpRequest httpReq, IAuthSession session, TimeSpan? expiresIn = null)
		{
			if (httpReq == null || session == null)
				return;
			var sessionId = httpReq.GetSessionId() ?? session.Id;
			if (sessionId == null)
				return;
			if (session.Id == null)
				session.Id = sessionId;
			httpReq.GetCacheClient().Set(SessionFeature.GetSessionKey(sessionId), session, expiresIn ?? SessionFeature.DefaultSessionExpiry);
			httpReq.Items[RequestItemsSessionKey] = session;
		}

		public static void SaveSession(this IServiceBase service, IAuthSession session, TimeSpan? expiresIn = null)
		{
			service.RequestContext.Get<IHttpRequest>().SaveSession(session, expiresIn);
		}

		/// <summary>Removes the request's session from the cache and the request items.</summary>
		public static void RemoveSession(this IHttpRequest httpReq)
		{
			if (httpReq == null)
				return;
			var sessionId = httpReq.GetSessionId();
			if (sessionId != null)
				httpReq.GetCacheClient().Remove(SessionFeature.GetSessionKey(sessionId));
			httpReq.Items.Remove(RequestItemsSessionKey);
		}

		public static void RemoveSession(this IServiceBase service)
		{
			service.RequestContext.Get<IHttpRequest>().RemoveSession();
		}

		/// <summary>A 302 answer to the URL.</summary>
		public static object Redirect(this IServiceBase service, string redirectUrl)
		{
			return HttpResult.Redirect(redirectUrl);
		}

		public static object Redirect(this IServiceBase service, string redirectUrl, string message)
		{
			return new HttpResult(System.Net.HttpStatusCode.Redirect, message) { Location = redirectUrl };
		}
	}

	/// <summary>Service registration by plugins.</summary>
	public static class AppHostExtensions
	{
		public static void RegisterService<TService>(this IAppHost appHost, params string[] atRestPaths)
		{
			appHost.RegisterService(typeof(TService), atRestPaths);
		}
	}
}
