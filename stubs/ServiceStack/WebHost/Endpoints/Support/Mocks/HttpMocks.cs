// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support.Mocks, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using ServiceStack.ServiceHost;

namespace ServiceStack.WebHost.Endpoints.Support.Mocks
{
	/// <summary>A request made in code (no HTTP): used to render pages outside a request.</summary>
	public class HttpRequestMock : HttpRequestWrapperBase
	{
		public HttpRequestMock()
		{
			MockHeaders = new NameValueCollection();
			MockQueryString = new NameValueCollection();
			MockHttpMethod = HttpMethods.Get;
			PathInfo = "/";
		}

		public new string OperationName
		{
			get { return base.OperationName; }
			set { base.OperationName = value; }
		}

		public NameValueCollection MockHeaders { get; set; }

		public NameValueCollection MockQueryString { get; set; }

		public string MockHttpMethod { get; set; }

		public string MockContentType { get; set; }

		public byte[] MockBody { get; set; }

		public override object OriginalRequest
		{
			get { return null; }
		}

		public override string ContentType
		{
			get { return MockContentType; }
		}

		public override string HttpMethod
		{
			get { return MockHttpMethod; }
		}

		public override string UserAgent
		{
			get { return null; }
		}

		public override IDictionary<string, Cookie> Cookies
		{
			get { return new Dictionary<string, Cookie>(); }
		}

		public override NameValueCollection Headers
		{
			get { return MockHeaders; }
		}

		public override NameValueCollection QueryString
		{
			get { return MockQueryString; }
		}

		public override string RawUrl
		{
			get { return PathInfo; }
		}

		public override string AbsoluteUri
		{
			get { return "http://localhost" + PathInfo; }
		}

		public override string UserHostAddress
		{
			get { return "127.0.0.1"; }
		}

		public override bool IsSecureConnection
		{
			get { return false; }
		}

		protected override byte[] ReadBody()
		{
			return MockBody ?? new byte[0];
		}
	}

	/// <summary>A response written into a stream (no HTTP).</summary>
	public class HttpResponseStreamWrapper : IHttpResponse
	{
		public HttpResponseStreamWrapper(Stream stream)
		{
			OutputStream = stream;
			StatusCode = 200;
			Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
		}

		public Dictionary<string, string> Headers { get; private set; }

		public object OriginalResponse
		{
			get { return null; }
		}

		public int StatusCode { get; set; }

		public string StatusDescription { get; set; }

		public string ContentType { get; set; }

		public void AddHeader(string name, string value)
		{
			Headers[name] = value;
		}

		public void Redirect(string url)
		{
			StatusCode = 302;
			Headers["Location"] = url;
		}

		public Stream OutputStream { get; private set; }

		public void Write(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
			OutputStream.Write(bytes, 0, bytes.Length);
		}

		public void Close()
		{
			IsClosed = true;
			OutputStream.Flush();
		}

		public void End()
		{
			Close();
		}

		public void Flush()
		{
			OutputStream.Flush();
		}

		public bool IsClosed { get; private set; }

		public void SetContentLength(long contentLength)
		{
		}
	}
}
