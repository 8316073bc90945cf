// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;
using System.Collections.Generic;
using System.IO;

namespace ServiceStack.ServiceHost
{
	/// <summary>Context of the request a service is handling.</summary>
	public interface IRequestContext : IDisposable
	{
		T Get<T>() where T : class;

		string IpAddress { get; }

		string GetHeader(string headerName);

		IDictionary<string, System.Net.Cookie> Cookies { get; }

		string ContentType { get; }

		string ResponseContentType { get; set; }

		string CompressionType { get; }

		string AbsoluteUri { get; }

		string PathInfo { get; }

		IFile[] Files { get; }
	}

	/// <summary>A file uploaded with a multipart request.</summary>
	public interface IFile
	{
		string FileName { get; }

		long ContentLength { get; }

		string ContentType { get; }

		Stream InputStream { get; }
	}
}
