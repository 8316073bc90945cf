// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Web, written from the callers.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;

namespace ServiceStack.Common.Web
{
	/// <summary>A service answer that sets the status, headers and content type besides the body.</summary>
	public interface IHttpResult
	{
		HttpStatusCode StatusCode { get; set; }

		string StatusDescription { get; set; }

		string ContentType { get; set; }

		Dictionary<string, string> Headers { get; }

		/// <summary>The body: a DTO to serialize, a string, a byte[] or a Stream.</summary>
		object Response { get; set; }
	}

	/// <summary>
	/// Service answer with a status, headers, a content type and a body (DTO, string, bytes or stream);
	/// View names the page used when the answer is rendered as HTML.
	/// </summary>
	public class HttpResult : IHttpResult
	{
		public HttpResult()
			: this((object)null, null)
		{
		}

		public HttpResult(object response)
			: this(response, null)
		{
		}

		public HttpResult(object response, string contentType)
			: this(response, contentType, HttpStatusCode.OK)
		{
		}

		public HttpResult(HttpStatusCode statusCode, string statusDescription)
			: this(null, null, statusCode)
		{
			StatusDescription = statusDescription;
		}

		public HttpResult(HttpStatusCode statusCode)
			: this(null, null, statusCode)
		{
		}

		public HttpResult(object response, HttpStatusCode statusCode)
			: this(response, null, statusCode)
		{
		}

		public HttpResult(object response, string contentType, HttpStatusCode statusCode)
		{
			Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Response = response;
			ContentType = contentType;
			StatusCode = statusCode;
		}

		/// <summary>The stream is written as the body with the content type given.</summary>
		public HttpResult(Stream responseStream, string contentType)
			: this(null, contentType, HttpStatusCode.OK)
		{
			ResponseStream = responseStream;
		}

		public HttpResult(string responseText, string contentType)
			: this(null, contentType, HttpStatusCode.OK)
		{
			ResponseText = responseText;
		}

		/// <summary>The file is sent as the body; its content type is taken from its name unless given.</summary>
		public HttpResult(FileInfo fileResponse, bool asAttachment)
			: this(fileResponse, MimeTypes.GetMimeType(fileResponse.Name), asAttachment)
		{
		}

		public HttpResult(FileInfo fileResponse, string contentType = null, bool asAttachment = false)
			: this(null, contentType ?? MimeTypes.GetMimeType(fileResponse.Name), HttpStatusCode.OK)
		{
			FileInfo = fileResponse;
			if (asAttachment)
				Headers["Content-Disposition"] = "attachment; filename=\"" + fileResponse.Name + "\"";
		}

		public HttpStatusCode StatusCode { get; set; }

		public string StatusDescription { get; set; }

		public string ContentType { get; set; }

		public Dictionary<string, string> Headers { get; private set; }

		/// <summary>Same dictionary as Headers (v3 name used in object initialisers).</summary>
		public Dictionary<string, string> Options
		{
			get { return Headers; }
		}

		public object Response { get; set; }

		public Stream ResponseStream { get; set; }

		public string ResponseText { get; set; }

		public FileInfo FileInfo { get; private set; }

		/// <summary>Name of the page (view) that renders the Response as HTML.</summary>
		public string View { get; set; }

		public string Template { get; set; }

		/// <summary>Sets the Location header.</summary>
		public string Location
		{
			get
			{
				string location;
				return Headers.TryGetValue("Location", out location) ? location : null;
			}
			set
			{
				if (value == null)
					Headers.Remove("Location");
				else
					Headers["Location"] = value;
			}
		}

		public static HttpResult Redirect(string newLocationUri, HttpStatusCode redirectStatus = HttpStatusCode.Found)
		{
			return new HttpResult(redirectStatus) { Location = newLocationUri };
		}

		public static HttpResult Status201Created(object response, string newLocationUri)
		{
			return new HttpResult(response, HttpStatusCode.Created) { Location = newLocationUri };
		}

		/// <summary>Writes the raw body (stream, text, bytes or file) when it has one; false when the Response must be serialized.</summary>
		public bool WriteRawBody(Stream output)
		{
			if (ResponseStream != null)
			{
				var memoryStream = ResponseStream as MemoryStream;
				if (memoryStream != null)
					memoryStream.WriteTo(output);
				else
					ResponseStream.CopyTo(output);
				return true;
			}
			if (ResponseText != null)
			{
				var bytes = Encoding.UTF8.GetBytes(ResponseText);
				output.Write(bytes, 0, bytes.Length);
				return true;
			}
			if (FileInfo != null)
			{
				using (var file = FileInfo.OpenRead())
					file.CopyTo(output);
				return true;
			}
			var raw = Response as byte[];
			if (raw != null)
			{
				output.Write(raw, 0, raw.Length);
				return true;
			}
			var stream = Response as Stream;
			if (stream != null)
			{
				ResponseStream = stream;
				return WriteRawBody(output);
			}
			return false;
		}
	}
}
