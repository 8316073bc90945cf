// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceClient.Web, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.Text;

namespace ServiceStack.ServiceClient.Web
{
	/// <summary>
	/// Typed REST client: the URL comes from the request DTO's [Route] (path variables from its
	/// properties, the rest as query string for GET/DELETE), bodies and answers are JSON. Error
	/// answers become WebServiceException (StatusCode, ResponseBody, ResponseStatus).
	/// </summary>
	public class JsonServiceClient : IDisposable
	{
		public JsonServiceClient()
		{
			Headers = new NameValueCollection();
			Format = "json";
		}

		public JsonServiceClient(string baseUri)
			: this()
		{
			SetBaseUri(baseUri);
		}

		public JsonServiceClient(string syncReplyBaseUri, string asyncOneWayBaseUri)
			: this()
		{
			SyncReplyBaseUri = syncReplyBaseUri;
			AsyncOneWayBaseUri = asyncOneWayBaseUri;
		}

		public string BaseUri { get; set; }

		public string SyncReplyBaseUri { get; set; }

		public string AsyncOneWayBaseUri { get; set; }

		/// <summary>Format of the predefined routes used when a DTO has no [Route].</summary>
		public string Format { get; private set; }

		public string ContentType
		{
			get { return "application/json"; }
		}

		public NameValueCollection Headers { get; private set; }

		public string UserName { get; set; }

		public string Password { get; set; }

		/// <summary>Sends the Basic header with every request (otherwise only after a 401).</summary>
		public bool AlwaysSendBasicAuthHeader { get; set; }

		public ICredentials Credentials { get; set; }

		public CookieContainer CookieContainer { get; set; }

		public TimeSpan? Timeout { get; set; }

		/// <summary>Called with every web request before it is sent.</summary>
		public Action<HttpWebRequest> LocalHttpWebRequestFilter { get; set; }

		public void SetBaseUri(string baseUri)
		{
			BaseUri = baseUri;
			SyncReplyBaseUri = baseUri == null ? null : baseUri.TrimEnd('/') + "/" + Format + "/reply/";
			AsyncOneWayBaseUri = baseUri == null ? null : baseUri.TrimEnd('/') + "/" + Format + "/oneway/";
		}

		public void SetCredentials(string userName, string password)
		{
			UserName = userName;
			Password = password;
		}

		// ---------- typed calls ----------

		public virtual TResponse Send<TResponse>(object request)
		{
			return Send<TResponse>(HttpMethods.Post, (SyncReplyBaseUri ?? string.Empty) + request.GetType().Name, request);
		}

		public virtual TResponse Get<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>(HttpMethods.Get, request.ToUrl(HttpMethods.Get, Format), null);
		}

		public virtual void Get(IReturnVoid request)
		{
			Send<byte[]>(HttpMethods.Get, ((object)request).ToUrl(HttpMethods.Get, Format), null);
		}

		public virtual TResponse Get<TResponse>(string relativeOrAbsoluteUrl)
		{
			return Send<TResponse>(HttpMethods.Get, relativeOrAbsoluteUrl, null);
		}

		public virtual TResponse Delete<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>(HttpMethods.Delete, request.ToUrl(HttpMethods.Delete, Format), null);
		}

		public virtual void Delete(IReturnVoid request)
		{
			Send<byte[]>(HttpMethods.Delete, ((object)request).ToUrl(HttpMethods.Delete, Format), null);
		}

		public virtual TResponse Delete<TResponse>(string relativeOrAbsoluteUrl)
		{
			return Send<TResponse>(HttpMethods.Delete, relativeOrAbsoluteUrl, null);
		}

		public virtual TResponse Post<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>(HttpMethods.Post, request.ToUrl(HttpMethods.Post, Format), request);
		}

		public virtual void Post(IReturnVoid request)
		{
			Send<byte[]>(HttpMethods.Post, ((object)request).ToUrl(HttpMethods.Post, Format), request);
		}

		public virtual TResponse Post<TResponse>(string relativeOrAbsoluteUrl, object request)
		{
			return Send<TResponse>(HttpMethods.Post, relativeOrAbsoluteUrl, request);
		}

		public virtual TResponse Put<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>(HttpMethods.Put, request.ToUrl(HttpMethods.Put, Format), request);
		}

		public virtual void Put(IReturnVoid request)
		{
			Send<byte[]>(HttpMethods.Put, ((object)request).ToUrl(HttpMethods.Put, Format), request);
		}

		public virtual TResponse Put<TResponse>(string relativeOrAbsoluteUrl, object request)
		{
			return Send<TResponse>(HttpMethods.Put, relativeOrAbsoluteUrl, request);
		}

		public virtual TResponse Patch<TResponse>(IReturn<TResponse> request)
		{
			return Send<TResponse>(HttpMethods.Patch, request.ToUrl(HttpMethods.Patch, Format), request);
		}

		public virtual void Patch(IReturnVoid request)
		{
			Send<byte[]>(HttpMethods.Patch, ((object)request).ToUrl(HttpMethods.Patch, Format), request);
		}

		public virtual TResponse Patch<TResponse>(string relativeOrAbsoluteUrl, object request)
		{
			return Send<TResponse>(HttpMethods.Patch, relativeOrAbsoluteUrl, request);
		}

		// ---------- transport ----------

		/// <summary>Sends the request (as JSON body for POST/PUT/PATCH) and reads the JSON answer as TResponse.</summary>
		public virtual TResponse Send<TResponse>(string httpMethod, string relativeOrAbsoluteUrl, object request)
		{
			var requestUri = GetUrl(relativeOrAbsoluteUrl);
			Func<WebRequest> createWebRequest = () =>
			{
				var webRequest = PrepareWebRequest(httpMethod, requestUri, request == null ? null : "application/json");
				if (request != null && httpMethod != HttpMethods.Get && httpMethod != HttpMethods.Delete)
				{
					var bytes = Encoding.UTF8.GetBytes(JsonSerializer.SerializeToString(request, request.GetType()));
					using (var stream = webRequest.GetRequestStream())
						stream.Write(bytes, 0, bytes.Length);
				}
				return webRequest;
			};
			return Execute<TResponse>(request, requestUri, createWebRequest);
		}

		/// <summary>POSTs the file as multipart/form-data (field "upload") with the DTO's properties as form fields.</summary>
		public virtual TResponse PostFileWithRequest<TResponse>(string relativeOrAbsoluteUrl, Stream fileToUpload, string fileName, object request)
		{
			return PostFileWithRequest<TResponse>(relativeOrAbsoluteUrl, fileToUpload, fileName, "upload", request);
		}

		/// <summary>POSTs the file as multipart/form-data under the field name, with the DTO's properties as form fields.</summary>
		public virtual TResponse PostFileWithRequest<TResponse>(string relativeOrAbsoluteUrl, Stream fileToUpload, string fileName, string fieldName, object request)
		{
			var requestUri = GetUrl(relativeOrAbsoluteUrl);
			var start = fileToUpload.CanSeek ? fileToUpload.Position : 0;
			Func<WebRequest> createWebRequest = () =>
			{
				var boundary = "----------" + Guid.NewGuid().ToString("N");
				var webRequest = PrepareWebRequest(HttpMethods.Post, requestUri, "multipart/form-data; boundary=" + boundary);
				if (fileToUpload.CanSeek)
					fileToUpload.Position = start;
				using (var output = webRequest.GetRequestStream())
				{
					var newLine = "\r\n";
					if (request != null)
					{
						foreach (var pair in UrlExtensions.GetPropertyValues(request))
						{
							var field = "--" + boundary + newLine + "Content-Disposition: form-data; name=\"" + pair.Key + "\"" + newLine + newLine + pair.Value + newLine;
							var fieldBytes = Encoding.UTF8.GetBytes(field);
							output.Write(fieldBytes, 0, fieldBytes.Length);
						}
					}
					var header = "--" + boundary + newLine + "Content-Disposition: form-data; name=\"" + (fieldName ?? "upload") + "\"; filename=\"" + fileName + "\"" + newLine
						+ "Content-Type: " + Common.Web.MimeTypes.GetMimeType(string.IsNullOrEmpty(fileName) ? "file.bin" : fileName) + newLine + newLine;
					var headerBytes = Encoding.UTF8.GetBytes(header);
					output.Write(headerBytes, 0, headerBytes.Length);
					fileToUpload.CopyTo(output);
					var footer = Encoding.ASCII.GetBytes(newLine + "--" + boundary + "--" + newLine);
					output.Write(footer, 0, footer.Length);
				}
				return webRequest;
			};
			return Execute<TResponse>(request, requestUri, createWebRequest);
		}

		private TResponse Execute<TResponse>(object request, string requestUri, Func<WebRequest> createWebRequest)
		{
			Func<WebRequest, WebResponse> getResponse = webRequest => webRequest.GetResponse();
			try
			{
				var webRequest = createWebRequest();
				using (var webResponse = getResponse(webRequest))
					return ReadResponse<TResponse>(webResponse);
			}
			catch (Exception ex)
			{
				TResponse response;
				if (!HandleResponseException(ex, request, requestUri, createWebRequest, getResponse, out response))
					throw;
				return response;
			}
		}

		/// <summary>
		/// A 401 answer is retried once with Basic credentials (when UserName is set); other error
		/// answers are thrown as WebServiceException. True when the retry produced the response.
		/// </summary>
		protected virtual bool HandleResponseException<TResponse>(Exception ex, object request, string requestUri, Func<WebRequest> createWebRequest,
			Func<WebRequest, WebResponse> getResponse, out TResponse response)
		{
			response = default(TResponse);
			var webException = ex as WebException;
			var errorResponse = webException == null ? null : webException.Response as HttpWebResponse;
			if (errorResponse == null)
				return false;

			if (errorResponse.StatusCode == HttpStatusCode.Unauthorized && !AlwaysSendBasicAuthHeader && UserName != null)
			{
				try
				{
					var retry = createWebRequest();
					AddBasicAuth(retry);
					using (var webResponse = getResponse(retry))
					{
						response = ReadResponse<TResponse>(webResponse);
						return true;
					}
				}
				catch (WebException retryException)
				{
					var retryResponse = retryException.Response as HttpWebResponse;
					if (retryResponse == null)
						throw;
					errorResponse = retryResponse;
					webException = retryException;
				}
			}

			throw CreateServiceException<TResponse>(webException, errorResponse);
		}

		private static WebServiceException CreateServiceException<TResponse>(WebException webException, HttpWebResponse errorResponse)
		{
			string body;
			using (var stream = errorResponse.GetResponseStream())
			using (var reader = new StreamReader(stream ?? new MemoryStream(), Encoding.UTF8))
				body = reader.ReadToEnd();

			var serviceException = new WebServiceException(errorResponse.StatusDescription, webException)
			{
				StatusCode = (int)errorResponse.StatusCode,
				StatusDescription = errorResponse.StatusDescription,
				ResponseBody = body,
			};
			if (!string.IsNullOrWhiteSpace(body) && body.TrimStart().StartsWith("{"))
			{
				try
				{
					var typed = typeof(TResponse) == typeof(byte[]) || typeof(TResponse) == typeof(object) ? null : JsonSerializer.DeserializeFromString(body, typeof(TResponse));
					if (typed != null && typed.GetType().GetProperty("ResponseStatus") != null)
						serviceException.ResponseDto = typed;
					else
						serviceException.ResponseDto = JsonSerializer.DeserializeFromString<ErrorResponse>(body);
				}
				catch (Exception)
				{
				}
			}
			return serviceException;
		}

		private TResponse ReadResponse<TResponse>(WebResponse webResponse)
		{
			using (var stream = webResponse.GetResponseStream())
			{
				if (typeof(TResponse) == typeof(HttpWebResponse))
					return (TResponse)(object)webResponse;
				if (typeof(TResponse) == typeof(Stream))
				{
					// The whole body is copied into a MemoryStream that is returned at position 0,
					// while ServiceStack hands back the live response stream for the caller to
					// read and dispose.
					var copy = new MemoryStream();
					stream.CopyTo(copy);
					copy.Position = 0;
					return (TResponse)(object)copy;
				}
				if (typeof(TResponse) == typeof(byte[]))
				{
					var copy = new MemoryStream();
					stream.CopyTo(copy);
					return (TResponse)(object)copy.ToArray();
				}
				using (var reader = new StreamReader(stream, Encoding.UTF8))
				{
					var text = reader.ReadToEnd();
					if (typeof(TResponse) == typeof(string))
						return (TResponse)(object)text;
					if (string.IsNullOrWhiteSpace(text))
						return default(TResponse);
					return JsonSerializer.DeserializeFromString<TResponse>(text);
				}
			}
		}

		private string GetUrl(string relativeOrAbsoluteUrl)
		{
			if (relativeOrAbsoluteUrl.StartsWith("http:", StringComparison.OrdinalIgnoreCase) || relativeOrAbsoluteUrl.StartsWith("https:", StringComparison.OrdinalIgnoreCase))
				return relativeOrAbsoluteUrl;
			var baseUri = BaseUri ?? SyncReplyBaseUri ?? string.Empty;
			return baseUri.TrimEnd('/') + "/" + relativeOrAbsoluteUrl.TrimStart('/');
		}

		private HttpWebRequest PrepareWebRequest(string httpMethod, string requestUri, string contentType)
		{
			var webRequest = (HttpWebRequest)WebRequest.Create(requestUri);
			webRequest.Method = httpMethod;
			webRequest.Accept = "application/json";
			if (contentType != null)
				webRequest.ContentType = contentType;
			if (Headers.Count > 0)
			{
				foreach (string key in Headers.Keys)
					webRequest.Headers[key] = Headers[key];
			}
			if (Credentials != null)
				webRequest.Credentials = Credentials;
			if (CookieContainer != null)
				webRequest.CookieContainer = CookieContainer;
			if (Timeout.HasValue)
				webRequest.Timeout = (int)Timeout.Value.TotalMilliseconds;
			if (AlwaysSendBasicAuthHeader)
				AddBasicAuth(webRequest);
			if (LocalHttpWebRequestFilter != null)
				LocalHttpWebRequestFilter(webRequest);
			return webRequest;
		}

		private void AddBasicAuth(WebRequest webRequest)
		{
			if (UserName == null)
				return;
			var token = Convert.ToBase64String(Encoding.UTF8.GetBytes(UserName + ":" + Password));
			webRequest.Headers[HttpRequestHeader.Authorization] = "Basic " + token;
		}

		public void Dispose()
		{
		}
	}

	/// <summary>URL of a request DTO from its [Route]s.</summary>
	public static class UrlExtensions
	{
		/// <summary>
		/// The route of the DTO for the verb whose path variables are all set (most variables first),
		/// filled in; the other set properties go to the query string for GET/DELETE/OPTIONS/HEAD.
		/// Without a route: "/{format}/reply/{TypeName}".
		/// </summary>
		public static string ToUrl(this IReturn request, string httpMethod, string formatFallbackToPredefinedRoute = null)
		{
			return ((object)request).ToUrl(httpMethod, formatFallbackToPredefinedRoute);
		}

		public static string ToUrl(this object request, string httpMethod, string formatFallbackToPredefinedRoute = null)
		{
			var type = request.GetType();
			var values = GetPropertyValues(request, true);
			var output = GetPropertyValues(request);
			var routes = type.GetCustomAttributes(typeof(RouteAttribute), true).Cast<RouteAttribute>()
				.Select(r => new RestPath(type, r.Path, r.Verbs))
				.Where(r => r.AllowsVerb(httpMethod))
				.ToList();

			RestPath chosen = null;
			foreach (var route in routes.OrderByDescending(r => r.VariableCount))
			{
				if (VariableNames(route.Path).All(v => values.ContainsKey(v)))
				{
					chosen = route;
					break;
				}
			}
			// This stub also takes the predefined route when the DTO has routes but none fits the
			// verb and values, where ServiceStack throws InvalidOperationException; and this
			// fallback URL never carries a query string, while ServiceStack appends the DTO's
			// properties to it for GET, DELETE, OPTIONS and HEAD, so a GET through it here sends
			// none of the request's values.
			if (chosen == null)
			{
				if (formatFallbackToPredefinedRoute == null)
					throw new InvalidOperationException("None of the routes of " + type.Name + " fits " + httpMethod + " with the values given.");
				return "/" + formatFallbackToPredefinedRoute + "/reply/" + type.Name;
			}

			var used = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
			var segments = chosen.Path.Trim('/').Split('/').Select(segment =>
			{
				if (!(segment.StartsWith("{") && segment.EndsWith("}")))
					return segment;
				var name = segment.Substring(1, segment.Length - 2).TrimEnd('*');
				used.Add(name);
				return Uri.EscapeDataString(values[name]);
			});
			var url = "/" + string.Join("/", segments);

			var verb = (httpMethod ?? string.Empty).ToUpperInvariant();
			if (verb == HttpMethods.Get || verb == HttpMethods.Delete || verb == HttpMethods.Options || verb == HttpMethods.Head)
			{
				var query = output.Where(v => !used.Contains(v.Key) && !used.Contains(PropertyNameOf(type, v.Key))).Select(v => Uri.EscapeDataString(v.Key) + "=" + Uri.EscapeDataString(v.Value)).ToList();
				if (query.Count > 0)
					url += "?" + string.Join("&", query);
			}
			return url;
		}

		private static IEnumerable<string> VariableNames(string path)
		{
			return path.Trim('/').Split('/').Where(s => s.StartsWith("{") && s.EndsWith("}")).Select(s => s.Substring(1, s.Length - 2).TrimEnd('*'));
		}

		/// <summary>Set public properties as text (DataMember names when given; lists comma separated).</summary>
		private static string PropertyNameOf(Type type, string name)
		{
			foreach (var property in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				var dataMember = (DataMemberAttribute)Attribute.GetCustomAttribute(property, typeof(DataMemberAttribute), true);
				if (dataMember != null && string.Equals(dataMember.Name, name, StringComparison.OrdinalIgnoreCase))
					return property.Name;
			}
			return name;
		}

		public static Dictionary<string, string> GetPropertyValues(object request, bool includePropertyNames = false)
		{
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (var property in request.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!property.CanRead || property.GetIndexParameters().Length > 0)
					continue;
				if (Attribute.IsDefined(property, typeof(IgnoreDataMemberAttribute)))
					continue;
				var value = property.GetValue(request, null);
				if (value == null)
					continue;
				var dataMember = (DataMemberAttribute)Attribute.GetCustomAttribute(property, typeof(DataMemberAttribute), true);
				var name = dataMember != null && !string.IsNullOrEmpty(dataMember.Name) ? dataMember.Name : property.Name;
				values[name] = FormatValue(value);
				if (includePropertyNames && !string.Equals(name, property.Name, StringComparison.OrdinalIgnoreCase) && !values.ContainsKey(property.Name))
					values[property.Name] = values[name];
			}
			return values;
		}

		private static string FormatValue(object value)
		{
			if (value is string)
				return (string)value;
			if (value is DateTime)
				return ((DateTime)value).ToString("o");
			if (value is bool)
				return (bool)value ? "true" : "false";
			if (value is IFormattable)
				return ((IFormattable)value).ToString(null, System.Globalization.CultureInfo.InvariantCulture);
			var items = value as IEnumerable;
			if (items != null)
				return string.Join(",", items.Cast<object>().Select(x => x == null ? string.Empty : FormatValue(x)));
			return JsonSerializer.SerializeToString(value, value.GetType());
		}
	}
}
