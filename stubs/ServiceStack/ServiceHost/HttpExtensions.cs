// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections.Generic;
using System.Text;
using ServiceStack.CacheAccess;
using ServiceStack.Common.Web;
using ServiceStack.Text;

namespace ServiceStack.ServiceHost
{
	/// <summary>Helpers on requests and responses used by authenticators and services.</summary>
	public static class HttpExtensions
	{
		/// <summary>User name and password of an "Authorization: Basic ..." header; null when there is none.</summary>
		public static KeyValuePair<string, string>? GetBasicAuthUserAndPassword(this IHttpRequest httpReq)
		{
			var header = httpReq == null || httpReq.Headers == null ? null : httpReq.Headers["Authorization"];
			if (string.IsNullOrEmpty(header))
				return null;
			var parts = header.Trim().Split(new[] { ' ' }, 2);
			if (parts.Length != 2 || !parts[0].Equals("basic", StringComparison.OrdinalIgnoreCase))
				return null;
			string decoded;
			try
			{
				decoded = Encoding.UTF8.GetString(Convert.FromBase64String(parts[1].Trim()));
			}
			catch (FormatException)
			{
				return null;
			}
			var colon = decoded.IndexOf(':');
			if (colon < 0)
				return null;
			return new KeyValuePair<string, string>(decoded.Substring(0, colon), decoded.Substring(colon + 1));
		}

		/// <summary>Answers 401 with a Basic challenge for the realm and ends the response.</summary>
		public static void ReturnAuthRequired(this IHttpResponse httpRes, string authRealm = "Auth Required")
		{
			ReturnAuthRequired(httpRes, AuthenticationHeaderType.Basic, authRealm);
		}

		public static void ReturnAuthRequired(this IHttpResponse httpRes, AuthenticationHeaderType authType, string authRealm)
		{
			httpRes.StatusCode = 401;
			httpRes.AddHeader("WWW-Authenticate", string.Format("{0} realm=\"{1}\"", authType, authRealm));
			httpRes.Close();
		}

		/// <summary>Ends the response (the handler has written its answer).</summary>
		public static void EndHttpHandlerRequest(this IHttpResponse httpRes, bool skipHeaders = false, bool skipClose = false, Action<IHttpResponse> afterBody = null)
		{
			if (afterBody != null)
				afterBody(httpRes);
			if (!skipClose)
				httpRes.Close();
		}

		/// <summary>
		/// The answer of factoryFn serialized for the response's content type, cached under the key
		/// (per content type) for the time given; later calls answer from the cache.
		/// </summary>
		public static object ToOptimizedResultUsingCache<T>(this IRequestContext requestContext, ICacheClient cacheClient, string cacheKey, TimeSpan? expireCacheIn, Func<T> factoryFn)
			where T : class
		{
			var contentType = requestContext == null || string.IsNullOrEmpty(requestContext.ResponseContentType)
				? ContentType.Json
				: requestContext.ResponseContentType;
			if (contentType.StartsWith(ContentType.Html, StringComparison.OrdinalIgnoreCase))
				contentType = ContentType.Json;
			var key = cacheKey + "." + contentType;
			var cached = cacheClient.Get<string>(key);
			if (cached != null)
				return new HttpResult(cached, contentType);

			var result = factoryFn();
			if (result == null)
				return null;
			var text = JsonSerializer.SerializeToString(result, result.GetType());
			if (expireCacheIn.HasValue)
				cacheClient.Set(key, text, expireCacheIn.Value);
			else
				cacheClient.Set(key, text);
			return new HttpResult(text, contentType);
		}

		public static object ToOptimizedResultUsingCache<T>(this IRequestContext requestContext, ICacheClient cacheClient, string cacheKey, Func<T> factoryFn)
			where T : class
		{
			return ToOptimizedResultUsingCache(requestContext, cacheClient, cacheKey, null, factoryFn);
		}
	}

	/// <summary>Scheme of a WWW-Authenticate challenge.</summary>
	public enum AuthenticationHeaderType
	{
		Basic,
		Digest,
	}
}
