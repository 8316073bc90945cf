// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;

namespace ServiceStack.ServiceHost
{
	/// <summary>The HTTP request being served; also resolves from the host's container.</summary>
	public interface IHttpRequest : IResolver
	{
		/// <summary>The underlying request object of the host (HttpListenerRequest or HttpRequest).</summary>
		object OriginalRequest { get; }

		/// <summary>Name of the request DTO type.</summary>
		string OperationName { get; }

		string ContentType { get; }

		string HttpMethod { get; }

		string UserAgent { get; }

		IDictionary<string, System.Net.Cookie> Cookies { get; }

		string ResponseContentType { get; set; }

		/// <summary>Per-request bag shared by filters and services.</summary>
		Dictionary<string, object> Items { get; }

		NameValueCollection Headers { get; }

		NameValueCollection QueryString { get; }

		NameValueCollection FormData { get; }

		string RawUrl { get; }

		string AbsoluteUri { get; }

		string UserHostAddress { get; }

		/// <summary>Client address taken from X-Forwarded-For / X-Real-IP when present.</summary>
		string RemoteIp { get; }

		bool IsSecureConnection { get; }

		string[] AcceptTypes { get; }

		string PathInfo { get; }

		Stream InputStream { get; }

		long ContentLength { get; }

		IFile[] Files { get; }

		string GetRawBody();
	}
}
