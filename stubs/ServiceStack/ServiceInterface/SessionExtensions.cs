// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System.Net;
using ServiceStack.ServiceHost;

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
	}
}
