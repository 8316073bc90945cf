// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using ServiceStack.ServiceHost;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceInterface
{
	/// <summary>Session cookies and the cache key that a session is stored under.</summary>
	public class SessionFeature : IPlugin
	{
		/// <summary>Cache expiry of a saved session when none is given (two weeks, as in v3).</summary>
		public static TimeSpan DefaultSessionExpiry = TimeSpan.FromDays(14);

		/// <summary>Adds the filter that gives each request without session cookies its ss-id and ss-pid.</summary>
		public void Register(IAppHost appHost)
		{
			if (appHost.RequestFilters.Contains(AddSessionIdToRequestFilter))
				return;
			appHost.RequestFilters.Insert(0, AddSessionIdToRequestFilter);
		}

		public static void AddSessionIdToRequestFilter(IHttpRequest req, IHttpResponse res, object requestDto)
		{
			if (req.GetTemporarySessionId() == null)
				res.CreateTemporarySessionId(req);
			if (req.GetPermanentSessionId() == null)
				res.CreatePermanentSessionId(req);
		}

		/// <summary>Cookie of the temporary session id.</summary>
		public const string SessionId = "ss-id";

		/// <summary>Cookie of the permanent ("remember me") session id.</summary>
		public const string PermanentSessionId = "ss-pid";

		/// <summary>Cookie of the session options ("perm" selects the permanent id).</summary>
		public const string SessionOptionsKey = "ss-opt";

		/// <summary>Cache key of the session with that id: "urn:iauthsession:{sessionId}"; null for no id.</summary>
		public static string GetSessionKey(string sessionId)
		{
			return sessionId == null ? null : "urn:iauthsession:" + sessionId;
		}
	}
}
