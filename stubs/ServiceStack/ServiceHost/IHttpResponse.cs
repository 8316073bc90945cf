// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System.IO;

namespace ServiceStack.ServiceHost
{
	/// <summary>The HTTP response being written.</summary>
	public interface IHttpResponse
	{
		/// <summary>The underlying response object of the host (HttpListenerResponse or HttpResponse).</summary>
		object OriginalResponse { get; }

		int StatusCode { get; set; }

		string StatusDescription { get; set; }

		string ContentType { get; set; }

		void AddHeader(string name, string value);

		void Redirect(string url);

		Stream OutputStream { get; }

		void Write(string text);

		/// <summary>Flushes and ends the response.</summary>
		void Close();

		void End();

		void Flush();

		bool IsClosed { get; }

		void SetContentLength(long contentLength);
	}
}
