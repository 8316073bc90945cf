// Stands in for IIS (not available here): the request as ASP.NET sees it, read from an HttpListener request.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Web.Hosting;

namespace AspNetHost
{
	/// <summary>
	/// Hands the verb, headers, body and client address of the listener's request to ASP.NET and
	/// gathers the status, headers and body it sends; they go to the client when the request ends.
	/// </summary>
	internal class ListenerWorkerRequest : SimpleWorkerRequest
	{
		private readonly HttpListenerContext context;
		private readonly HttpListenerRequest request;
		private readonly ManualResetEvent ended = new ManualResetEvent(false);
		private readonly MemoryStream body = new MemoryStream();
		private readonly List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>();
		private int statusCode = 200;
		private string statusDescription = "OK";
		private bool completed;

		public ListenerWorkerRequest(HttpListenerContext context)
			: base(Uri.UnescapeDataString(context.Request.Url.AbsolutePath).TrimStart('/'), context.Request.Url.Query.TrimStart('?'), TextWriter.Null)
		{
			this.context = context;
			request = context.Request;
		}

		public override string GetHttpVerbName()
		{
			return request.HttpMethod;
		}

		public override string GetHttpVersion()
		{
			return "HTTP/" + request.ProtocolVersion;
		}

		public override string GetRawUrl()
		{
			return request.RawUrl;
		}

		public override string GetRemoteAddress()
		{
			return request.RemoteEndPoint.Address.ToString();
		}

		public override int GetRemotePort()
		{
			return request.RemoteEndPoint.Port;
		}

		public override string GetLocalAddress()
		{
			return request.LocalEndPoint.Address.ToString();
		}

		public override int GetLocalPort()
		{
			return request.LocalEndPoint.Port;
		}

		public override string GetServerName()
		{
			return request.Url.Host;
		}

		public override bool IsSecure()
		{
			return request.IsSecureConnection;
		}

		/// <summary>The host frames the body itself (Content-Length); Mono's HttpResponse chunks HTTP/1.1 output unless the gateway is CGI.</summary>
		public override string GetServerVariable(string name)
		{
			return name == "GATEWAY_INTERFACE" ? "CGI/1.1" : base.GetServerVariable(name);
		}

		public override string GetKnownRequestHeader(int index)
		{
			return request.Headers[GetKnownRequestHeaderName(index)];
		}

		public override string GetUnknownRequestHeader(string name)
		{
			return request.Headers[name];
		}

		public override string[][] GetUnknownRequestHeaders()
		{
			return request.Headers.AllKeys
				.Where(name => GetKnownRequestHeaderIndex(name) < 0)
				.Select(name => new[] { name, request.Headers[name] })
				.ToArray();
		}

		public override byte[] GetPreloadedEntityBody()
		{
			return null;
		}

		public override bool IsEntireEntityBodyIsPreloaded()
		{
			return false;
		}

		public override int ReadEntityBody(byte[] buffer, int size)
		{
			return request.HasEntityBody ? request.InputStream.Read(buffer, 0, size) : 0;
		}

		public override int ReadEntityBody(byte[] buffer, int offset, int size)
		{
			return request.HasEntityBody ? request.InputStream.Read(buffer, offset, size) : 0;
		}

		public override void SendStatus(int statusCode, string statusDescription)
		{
			this.statusCode = statusCode;
			this.statusDescription = statusDescription;
		}

		public override void SendKnownResponseHeader(int index, string value)
		{
			headers.Add(new KeyValuePair<string, string>(GetKnownResponseHeaderName(index), value));
		}

		public override void SendUnknownResponseHeader(string name, string value)
		{
			headers.Add(new KeyValuePair<string, string>(name, value));
		}

		public override void SendResponseFromMemory(byte[] data, int length)
		{
			body.Write(data, 0, length);
		}

		public override void SendResponseFromFile(string filename, long offset, long length)
		{
			using (var file = File.OpenRead(filename))
			{
				file.Seek(offset, SeekOrigin.Begin);
				var buffer = new byte[64 * 1024];
				var left = length < 0 ? file.Length - offset : length;
				int read;
				while (left > 0 && (read = file.Read(buffer, 0, (int)Math.Min(buffer.Length, left))) > 0)
				{
					body.Write(buffer, 0, read);
					left -= read;
				}
			}
		}

		public override void SendResponseFromFile(IntPtr handle, long offset, long length)
		{
			throw new NotSupportedException("Sending a file by handle is not supported by this host.");
		}

		/// <summary>
		/// Does nothing here, unlike IIS, which sends flushed output to the client as it goes.
		/// Everything stays in the body buffer until Complete, so a streamed or large response is
		/// held in memory whole.
		/// </summary>
		public override void FlushResponse(bool finalFlush)
		{
		}

		public override void EndOfRequest()
		{
			ended.Set();
		}

		/// <summary>Mono ends a request that failed before the application ran (HttpRuntime.FinishWithException) here, not in EndOfRequest.</summary>
		public override void CloseConnection()
		{
			ended.Set();
		}

		public void WaitForEnd()
		{
			ended.WaitOne();
		}

		/// <summary>Writes what ASP.NET sent to the listener's response and closes it (once).</summary>
		public void Complete()
		{
			if (completed)
				return;
			completed = true;
			var response = context.Response;
			try
			{
				response.StatusCode = statusCode;
				if (!string.IsNullOrEmpty(statusDescription))
					response.StatusDescription = statusDescription;
				foreach (var header in headers)
				{
					switch (header.Key.ToLowerInvariant())
					{
						case "content-length":
						case "transfer-encoding":
						case "connection":
						case "keep-alive":
						case "server":
						case "date":
							break;
						case "content-type":
							response.ContentType = header.Value;
							break;
						default:
							response.Headers.Add(header.Key, header.Value);
							break;
					}
				}
				// The length is set from the whole buffered body, so the response is never
				// chunked. Any Content-Length or Transfer-Encoding that ASP.NET sent was skipped
				// above in favour of this value.
				response.ContentLength64 = body.Length;
				if (body.Length > 0 && request.HttpMethod != "HEAD")
					body.WriteTo(response.OutputStream);
			}
			finally
			{
				response.Close();
			}
		}
	}
}
