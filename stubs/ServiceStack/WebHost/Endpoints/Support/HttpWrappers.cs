// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using ServiceStack.ServiceHost;

namespace ServiceStack.WebHost.Endpoints.Support
{
	/// <summary>A request body kept in memory: closing it only rewinds, so filters may read it and services read it again.</summary>
	public class BufferedRequestStream : MemoryStream
	{
		public BufferedRequestStream(byte[] data)
			: base(data ?? new byte[0], false)
		{
		}

		public override void Close()
		{
			Position = 0;
		}

		protected override void Dispose(bool disposing)
		{
			Position = 0;
		}
	}

	/// <summary>An uploaded file of a multipart request.</summary>
	public class HttpFile : IFile
	{
		public string Name { get; set; }

		public string FileName { get; set; }

		public long ContentLength { get; set; }

		public string ContentType { get; set; }

		public Stream InputStream { get; set; }
	}

	/// <summary>Response headers that need more than AddHeader: session cookies.</summary>
	public interface IHttpResponseCookies
	{
		void SetCookie(string name, string value, DateTime? expires, string path, bool httpOnly, bool secure, string sameSite);
	}

	/// <summary>
	/// What both request wrappers share: the body read once into memory, query string, form fields and
	/// multipart files, items, the path below the services' prefix, and resolving from the host.
	/// </summary>
	public abstract class HttpRequestWrapperBase : IHttpRequest
	{
		private byte[] body;
		private BufferedRequestStream bodyStream;
		private string rawBody;
		private NameValueCollection formData;
		private IFile[] files;

		protected HttpRequestWrapperBase()
		{
			Items = new Dictionary<string, object>();
		}

		public abstract object OriginalRequest { get; }

		public string OperationName { get; set; }

		public abstract string ContentType { get; }

		public abstract string HttpMethod { get; }

		public abstract string UserAgent { get; }

		public abstract IDictionary<string, Cookie> Cookies { get; }

		public string ResponseContentType { get; set; }

		public Dictionary<string, object> Items { get; private set; }

		public abstract NameValueCollection Headers { get; }

		public abstract NameValueCollection QueryString { get; }

		public abstract string RawUrl { get; }

		public abstract string AbsoluteUri { get; }

		public abstract string UserHostAddress { get; }

		public string RemoteIp
		{
			get
			{
				var forwarded = Headers["X-Forwarded-For"];
				if (!string.IsNullOrEmpty(forwarded))
					return forwarded.Split(',')[0].Trim();
				var realIp = Headers["X-Real-IP"];
				return !string.IsNullOrEmpty(realIp) ? realIp : UserHostAddress;
			}
		}

		public abstract bool IsSecureConnection { get; }

		public string[] AcceptTypes
		{
			get
			{
				var accept = Headers["Accept"];
				return string.IsNullOrEmpty(accept) ? new string[0] : accept.Split(',').Select(x => x.Split(';')[0].Trim()).ToArray();
			}
		}

		public string PathInfo { get; set; }

		/// <summary>The whole body (buffered; seekable).</summary>
		public Stream InputStream
		{
			// Every wrapper in this stub buffers the whole body, so the stream can be read again
			// after a filter has read it. ServiceStack's wrappers return the underlying request
			// stream as is, unless buffering is switched on for the request.
			get
			{
				if (bodyStream == null)
					bodyStream = new BufferedRequestStream(Body);
				return bodyStream;
			}
		}

		public long ContentLength
		{
			get { return Body.LongLength; }
		}

		protected abstract byte[] ReadBody();

		protected byte[] Body
		{
			get { return body ?? (body = ReadBody() ?? new byte[0]); }
		}

		public NameValueCollection FormData
		{
			get
			{
				if (formData == null)
					ParseForm();
				return formData;
			}
		}

		public IFile[] Files
		{
			get
			{
				if (files == null)
					ParseForm();
				return files;
			}
		}

		public string GetRawBody()
		{
			if (rawBody != null)
				return rawBody;
			var encoding = Encoding.UTF8;
			rawBody = encoding.GetString(Body);
			if (rawBody.Length > 0 && rawBody[0] == '\uFEFF')
				rawBody = rawBody.Substring(1);
			return rawBody;
		}

		/// <summary>Form fields and files; ASP.NET's own parsing by default, the multipart parser otherwise.</summary>
		protected virtual void ParseForm()
		{
			formData = new NameValueCollection();
			var fileList = new List<IFile>();
			var contentType = ContentType ?? string.Empty;
			if (contentType.StartsWith(Common.Web.ContentType.FormUrlEncoded, StringComparison.OrdinalIgnoreCase))
			{
				formData = HttpUtility.ParseQueryString(GetRawBody());
			}
			else if (contentType.StartsWith(Common.Web.ContentType.MultiPartFormData, StringComparison.OrdinalIgnoreCase))
			{
				MultipartParser.Parse(Body, contentType, formData, fileList);
			}
			files = fileList.ToArray();
		}

		protected void SetForm(NameValueCollection form, IFile[] uploadedFiles)
		{
			formData = form;
			files = uploadedFiles;
		}

		public T TryResolve<T>()
		{
			var appHost = EndpointHost.AppHost;
			return appHost == null ? default(T) : appHost.TryResolve<T>();
		}

		/// <summary>Cookies of a Cookie header ("a=1; b=2").</summary>
		protected static IDictionary<string, Cookie> ParseCookieHeader(string header)
		{
			var cookies = new Dictionary<string, Cookie>(StringComparer.Ordinal);
			if (string.IsNullOrEmpty(header))
				return cookies;
			foreach (var part in header.Split(';'))
			{
				var index = part.IndexOf('=');
				if (index <= 0)
					continue;
				var name = part.Substring(0, index).Trim();
				var value = part.Substring(index + 1).Trim();
				if (name.Length > 0 && !cookies.ContainsKey(name))
					cookies[name] = new Cookie(name, value);
			}
			return cookies;
		}

		protected static byte[] ReadAll(Stream stream)
		{
			if (stream == null)
				return new byte[0];
			using (var buffer = new MemoryStream())
			{
				stream.CopyTo(buffer);
				return buffer.ToArray();
			}
		}
	}

	/// <summary>multipart/form-data body → form fields and files.</summary>
	public static class MultipartParser
	{
		public static void Parse(byte[] body, string contentType, NameValueCollection form, List<IFile> files)
		{
			var boundaryIndex = contentType.IndexOf("boundary=", StringComparison.OrdinalIgnoreCase);
			if (boundaryIndex < 0)
				return;
			var boundary = contentType.Substring(boundaryIndex + 9).Split(';')[0].Trim().Trim('"');
			var delimiter = Encoding.ASCII.GetBytes("--" + boundary);
			var latin1 = Encoding.GetEncoding(28591);

			var position = IndexOf(body, delimiter, 0);
			while (position >= 0)
			{
				var partStart = position + delimiter.Length;
				if (partStart + 1 < body.Length && body[partStart] == '-' && body[partStart + 1] == '-')
					break;
				partStart += 2; // CRLF
				var next = IndexOf(body, delimiter, partStart);
				if (next < 0)
					break;
				var partEnd = next - 2; // CRLF before the delimiter
				var headerEnd = IndexOf(body, new byte[] { 13, 10, 13, 10 }, partStart);
				if (headerEnd < 0 || headerEnd > partEnd)
				{
					position = next;
					continue;
				}
				var headers = latin1.GetString(body, partStart, headerEnd - partStart).Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
				var dataStart = headerEnd + 4;
				var dataLength = Math.Max(0, partEnd - dataStart);

				string name = null, fileName = null, partType = null;
				foreach (var header in headers)
				{
					var colon = header.IndexOf(':');
					if (colon < 0)
						continue;
					var headerName = header.Substring(0, colon).Trim();
					var headerValue = header.Substring(colon + 1).Trim();
					if (headerName.Equals("Content-Disposition", StringComparison.OrdinalIgnoreCase))
					{
						name = GetHeaderParam(headerValue, "name");
						fileName = GetHeaderParam(headerValue, "filename");
					}
					else if (headerName.Equals("Content-Type", StringComparison.OrdinalIgnoreCase))
					{
						partType = headerValue;
					}
				}

				if (fileName != null)
				{
					var data = new byte[dataLength];
					Buffer.BlockCopy(body, dataStart, data, 0, dataLength);
					files.Add(new HttpFile
					{
						Name = name,
						FileName = Encoding.UTF8.GetString(latin1.GetBytes(fileName)),
						ContentType = partType,
						ContentLength = dataLength,
						InputStream = new MemoryStream(data, false)
					});
				}
				else if (name != null)
				{
					form.Add(name, Encoding.UTF8.GetString(body, dataStart, dataLength));
				}
				position = next;
			}
		}

		private static string GetHeaderParam(string headerValue, string param)
		{
			foreach (var part in headerValue.Split(';'))
			{
				var trimmed = part.Trim();
				if (trimmed.StartsWith(param + "=", StringComparison.OrdinalIgnoreCase))
					return trimmed.Substring(param.Length + 1).Trim().Trim('"');
			}
			return null;
		}

		private static int IndexOf(byte[] data, byte[] pattern, int start)
		{
			for (var i = start; i <= data.Length - pattern.Length; i++)
			{
				var match = true;
				for (var j = 0; j < pattern.Length; j++)
				{
					if (data[i + j] != pattern[j])
					{
						match = false;
						break;
					}
				}
				if (match)
					return i;
			}
			return -1;
		}
	}

	/// <summary>IHttpRequest over an HttpListenerRequest.</summary>
	public class HttpListenerRequestWrapper : HttpRequestWrapperBase
	{
		private readonly HttpListenerRequest request;
		private IDictionary<string, Cookie> cookies;

		public HttpListenerRequestWrapper(HttpListenerRequest request, string pathInfo)
		{
			this.request = request;
			PathInfo = pathInfo;
		}

		public override object OriginalRequest
		{
			get { return request; }
		}

		public override string ContentType
		{
			get { return request.ContentType; }
		}

		public override string HttpMethod
		{
			get { return request.HttpMethod; }
		}

		public override string UserAgent
		{
			get { return request.UserAgent; }
		}

		public override IDictionary<string, Cookie> Cookies
		{
			get { return cookies ?? (cookies = ParseCookieHeader(request.Headers["Cookie"])); }
		}

		public override NameValueCollection Headers
		{
			get { return request.Headers; }
		}

		public override NameValueCollection QueryString
		{
			get { return HttpUtility.ParseQueryString(request.Url.Query); }
		}

		public override string RawUrl
		{
			get { return request.RawUrl; }
		}

		public override string AbsoluteUri
		{
			get { return request.Url.AbsoluteUri; }
		}

		public override string UserHostAddress
		{
			get { return request.RemoteEndPoint == null ? null : request.RemoteEndPoint.Address.ToString(); }
		}

		public override bool IsSecureConnection
		{
			get { return request.IsSecureConnection || string.Equals(request.Headers["X-Forwarded-Proto"], "https", StringComparison.OrdinalIgnoreCase); }
		}

		protected override byte[] ReadBody()
		{
			return request.HasEntityBody ? ReadAll(request.InputStream) : new byte[0];
		}
	}

	/// <summary>
	/// IHttpResponse over an HttpListenerResponse. The body is buffered and sent on Close, so the status
	/// and headers may still change after writing (as the hosts' error handlers do).
	/// </summary>
	public class HttpListenerResponseWrapper : IHttpResponse, IHttpResponseCookies
	{
		private readonly HttpListenerResponse response;
		private readonly MemoryStream buffer = new MemoryStream();

		public HttpListenerResponseWrapper(HttpListenerResponse response)
		{
			this.response = response;
			StatusCode = 200;
		}

		public object OriginalResponse
		{
			get { return response; }
		}

		public int StatusCode { get; set; }

		public string StatusDescription { get; set; }

		public string ContentType { get; set; }

		public void AddHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				ContentType = value;
			else
				response.Headers[name] = value;
		}

		public void SetCookie(string name, string value, DateTime? expires, string path, bool httpOnly, bool secure, string sameSite)
		{
			response.Headers.Add("Set-Cookie", CookieText(name, value, expires, path, httpOnly, secure, sameSite));
		}

		/// <summary>Text of a Set-Cookie header.</summary>
		public static string CookieText(string name, string value, DateTime? expires, string path, bool httpOnly, bool secure, string sameSite)
		{
			var text = new StringBuilder();
			text.Append(name).Append('=').Append(value).Append("; path=").Append(path ?? "/");
			if (expires.HasValue)
				text.Append("; expires=").Append(expires.Value.ToUniversalTime().ToString("R"));
			if (secure)
				text.Append("; secure");
			if (httpOnly)
				text.Append("; HttpOnly");
			if (!string.IsNullOrEmpty(sameSite))
				text.Append("; SameSite=").Append(sameSite);
			return text.ToString();
		}

		public void Redirect(string url)
		{
			StatusCode = 302;
			response.Headers["Location"] = url;
			Close();
		}

		public Stream OutputStream
		{
			get { return buffer; }
		}

		public void Write(string text)
		{
			var bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
			buffer.Write(bytes, 0, bytes.Length);
		}

		public void Close()
		{
			if (IsClosed)
				return;
			IsClosed = true;
			try
			{
				response.StatusCode = StatusCode;
				if (!string.IsNullOrEmpty(StatusDescription))
					response.StatusDescription = StatusDescription.Replace('\r', ' ').Replace('\n', ' ');
				if (ContentType != null)
					response.ContentType = ContentType;
				var length = buffer.Length;
				if (StatusCode == 204 || StatusCode == 304)
					length = 0;
				response.ContentLength64 = length;
				if (length > 0)
					response.OutputStream.Write(buffer.GetBuffer(), 0, (int)length);
				response.OutputStream.Close();
			}
			finally
			{
				try
				{
					response.Close();
				}
				catch (Exception)
				{
				}
			}
		}

		public void End()
		{
			Close();
		}

		/// <summary>
		/// Flush sends nothing in this stub, since the body stays in memory until Close.
		/// ServiceStack's HttpListener wrapper flushes its output stream to the client here.
		/// </summary>
		public void Flush()
		{
		}

		public bool IsClosed { get; private set; }

		public void SetContentLength(long contentLength)
		{
		}
	}

	/// <summary>IHttpRequest over ASP.NET's HttpRequest.</summary>
	public class AspNetRequestWrapper : HttpRequestWrapperBase
	{
		private readonly HttpRequest request;
		private IDictionary<string, Cookie> cookies;

		public AspNetRequestWrapper(HttpContext context, string pathInfo)
		{
			request = context.Request;
			PathInfo = pathInfo;
		}

		public override object OriginalRequest
		{
			get { return request; }
		}

		public override string ContentType
		{
			get { return request.ContentType; }
		}

		public override string HttpMethod
		{
			get { return request.HttpMethod; }
		}

		public override string UserAgent
		{
			get { return request.UserAgent; }
		}

		public override IDictionary<string, Cookie> Cookies
		{
			get
			{
				if (cookies != null)
					return cookies;
				cookies = new Dictionary<string, Cookie>(StringComparer.Ordinal);
				for (var i = 0; i < request.Cookies.Count; i++)
				{
					var httpCookie = request.Cookies[i];
					if (httpCookie != null && httpCookie.Name != null && !cookies.ContainsKey(httpCookie.Name))
						cookies[httpCookie.Name] = new Cookie(httpCookie.Name, httpCookie.Value ?? string.Empty);
				}
				return cookies;
			}
		}

		public override NameValueCollection Headers
		{
			get { return request.Headers; }
		}

		public override NameValueCollection QueryString
		{
			get { return request.QueryString; }
		}

		public override string RawUrl
		{
			get { return request.RawUrl; }
		}

		public override string AbsoluteUri
		{
			get { return request.Url.AbsoluteUri; }
		}

		public override string UserHostAddress
		{
			get { return request.UserHostAddress; }
		}

		public override bool IsSecureConnection
		{
			get { return request.IsSecureConnection || string.Equals(request.Headers["X-Forwarded-Proto"], "https", StringComparison.OrdinalIgnoreCase); }
		}

		protected override byte[] ReadBody()
		{
			var stream = request.InputStream;
			if (stream.CanSeek)
				stream.Position = 0;
			var data = ReadAll(stream);
			if (stream.CanSeek)
				stream.Position = 0;
			return data;
		}

		protected override void ParseForm()
		{
			var contentType = ContentType ?? string.Empty;
			if (!contentType.StartsWith(Common.Web.ContentType.MultiPartFormData, StringComparison.OrdinalIgnoreCase)
				&& !contentType.StartsWith(Common.Web.ContentType.FormUrlEncoded, StringComparison.OrdinalIgnoreCase))
			{
				SetForm(new NameValueCollection(), new IFile[0]);
				return;
			}
			var uploaded = new List<IFile>();
			for (var i = 0; i < request.Files.Count; i++)
			{
				var file = request.Files[i];
				uploaded.Add(new HttpFile
				{
					Name = request.Files.AllKeys[i],
					FileName = file.FileName,
					ContentLength = file.ContentLength,
					ContentType = file.ContentType,
					InputStream = file.InputStream
				});
			}
			SetForm(new NameValueCollection(request.Form), uploaded.ToArray());
		}
	}

	/// <summary>IHttpResponse over ASP.NET's HttpResponse (buffered by ASP.NET until the request ends).</summary>
	public class AspNetResponseWrapper : IHttpResponse, IHttpResponseCookies
	{
		private readonly HttpContext context;
		private readonly HttpResponse response;

		public AspNetResponseWrapper(HttpContext context)
		{
			this.context = context;
			response = context.Response;
			response.TrySkipIisCustomErrors = true;
		}

		public object OriginalResponse
		{
			get { return response; }
		}

		public int StatusCode
		{
			get { return response.StatusCode; }
			set { response.StatusCode = value; }
		}

		public string StatusDescription
		{
			get { return response.StatusDescription; }
			set { response.StatusDescription = value == null ? null : value.Replace('\r', ' ').Replace('\n', ' '); }
		}

		public string ContentType
		{
			get { return response.ContentType; }
			set { response.ContentType = value; }
		}

		public void AddHeader(string name, string value)
		{
			if (string.Equals(name, "Content-Type", StringComparison.OrdinalIgnoreCase))
				response.ContentType = value;
			else
				response.AddHeader(name, value);
		}

		public void SetCookie(string name, string value, DateTime? expires, string path, bool httpOnly, bool secure, string sameSite)
		{
			response.AppendHeader("Set-Cookie", HttpListenerResponseWrapper.CookieText(name, value, expires, path, httpOnly, secure, sameSite));
		}

		public void Redirect(string url)
		{
			response.StatusCode = 302;
			response.AddHeader("Location", url);
			Close();
		}

		public Stream OutputStream
		{
			get { return response.OutputStream; }
		}

		public void Write(string text)
		{
			response.Write(text);
		}

		public void Close()
		{
			if (IsClosed)
				return;
			IsClosed = true;
			try
			{
				response.Flush();
			}
			catch (HttpException)
			{
			}
			context.ApplicationInstance?.CompleteRequest();
		}

		public void End()
		{
			Close();
		}

		public void Flush()
		{
			response.Flush();
		}

		public bool IsClosed { get; private set; }

		public void SetContentLength(long contentLength)
		{
			response.AddHeader("Content-Length", contentLength.ToString());
		}
	}
}
