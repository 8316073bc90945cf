// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using System.Net;
using System.Security.Cryptography;
using ServiceStack.ServiceHost;
using ServiceStack.WebHost.Endpoints;
using ServiceStack.WebHost.Endpoints.Support;

namespace ServiceStack.ServiceInterface
{
	/// <summary>Session ids of a request (request items first, then cookies).</summary>
	public static class SessionExtensions
	{
		/// <summary>The permanent id when the session options say "perm", else the temporary id.</summary>
		public static string GetSessionId(this IHttpRequest httpReq)
		{
			var options = GetItemOrCookie(httpReq, SessionFeature.SessionOptionsKey);
			var permanent = options != null && options.Contains("perm");
			return permanent ? httpReq.GetPermanentSessionId() : httpReq.GetTemporarySessionId();
		}

		public static string GetPermanentSessionId(this IHttpRequest httpReq)
		{
			return GetItemOrCookie(httpReq, SessionFeature.PermanentSessionId);
		}

		public static string GetTemporarySessionId(this IHttpRequest httpReq)
		{
			return GetItemOrCookie(httpReq, SessionFeature.SessionId);
		}

		private static string GetItemOrCookie(IHttpRequest httpReq, string name)
		{
			if (httpReq == null)
				return null;

			object value;
			if (httpReq.Items != null && httpReq.Items.TryGetValue(name, out value) && value != null)
				return value as string;

			Cookie cookie;
			if (httpReq.Cookies != null && httpReq.Cookies.TryGetValue(name, out cookie) && cookie != null)
				return cookie.Value;

			return null;
		}
	
		/// <summary>A new random session id (url-safe base64 of 15 random bytes).</summary>
		public static string CreateRandomSessionId()
		{
			var bytes = new byte[15];
			using (var rng = RandomNumberGenerator.Create())
				rng.GetBytes(bytes);
			return Convert.ToBase64String(bytes).Replace('+', '-').Replace('/', '_');
		}

		/// <summary>Gives the request a new ss-id (session cookie) and sets it on the response.</summary>
		public static string CreateTemporarySessionId(this IHttpResponse res, IHttpRequest req)
		{
			var sessionId = CreateRandomSessionId();
			SetSessionCookie(req, res, SessionFeature.SessionId, sessionId, null);
			return sessionId;
		}

		/// <summary>Gives the request a new ss-pid (cookie kept for 20 years) and sets it on the response.</summary>
		public static string CreatePermanentSessionId(this IHttpResponse res, IHttpRequest req)
		{
			var sessionId = CreateRandomSessionId();
			SetSessionCookie(req, res, SessionFeature.PermanentSessionId, sessionId, DateTime.UtcNow.AddYears(20));
			return sessionId;
		}

		/// <summary>Sets ss-opt ("perm" or "temp") for RememberMe.</summary>
		public static void AddSessionOptions(this IHttpResponse res, IHttpRequest req, bool permanent)
		{
			var value = permanent ? "perm" : "temp";
			SetSessionCookie(req, res, SessionFeature.SessionOptionsKey, value, DateTime.UtcNow.AddYears(20));
		}

		/// <summary>
		/// Sets the cookie (HttpOnly, path "/") and puts it in the request items so this request sees it.
		/// Secure when OnlySendSessionCookiesSecurely and the request came over HTTPS; SameSite from CookiesSameSiteMode.
		/// </summary>
		private static void SetSessionCookie(IHttpRequest req, IHttpResponse res, string name, string value, DateTime? expires)
		{
			if (req != null)
				req.Items[name] = value;
			var cookies = res as IHttpResponseCookies;
			if (cookies == null)
				return;
			var config = EndpointHost.Config;
			var secure = config.OnlySendSessionCookiesSecurely && req != null && req.IsSecureConnection;
			cookies.SetCookie(name, value, expires, "/", true, secure, config.CookiesSameSiteMode);
		}
	}
}
