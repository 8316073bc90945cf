// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support, written from the callers.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization;
using System.Text;
using System.Web;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.ServiceModel;
using ServiceStack.Text;

namespace ServiceStack.WebHost.Endpoints.Support
{
	/// <summary>
	/// One request through the host: catch-all handlers, route lookup (404/405), DTO binding
	/// (JSON body, then path variables, query string and form), request filters (attributes with
	/// negative priority, the host's RequestFilters, the other attributes), the service through its
	/// runner, response filters, and the answer (HttpResult, DTO as JSON, HTML page); errors outside
	/// the service go to the host's ExceptionHandler.
	/// </summary>
	public static class RequestPipeline
	{
		/// <summary>Runs the work with the request's HostContext items, ending them (and OnEndRequest) afterwards.</summary>
		public static void Run(IHttpRequest req, IHttpResponse res, Action work)
		{
			try
			{
				work();
			}
			catch (Exception ex)
			{
				HandleUncaughtException(req, res, req.OperationName, ex);
			}
			finally
			{
				try
				{
					if (!res.IsClosed)
						res.Close();
				}
				catch (Exception)
				{
				}
				var appHost = EndpointHost.AppHost;
				try
				{
					if (appHost != null)
						appHost.OnEndRequest();
				}
				finally
				{
					HostContext.Instance.EndRequest();
				}
			}
		}

		/// <summary>Serves the request by the routes (or a catch-all handler).</summary>
		public static void ProcessRequest(IHttpRequest req, IHttpResponse res)
		{
			var appHost = EndpointHost.AppHost;
			var config = EndpointHost.Config;
			var wrapper = req as HttpRequestWrapperBase;
			var pathInfo = req.PathInfo ?? "/";

			foreach (var header in config.GlobalResponseHeaders)
				res.AddHeader(header.Key, header.Value);

			if (wrapper != null)
				wrapper.ResponseContentType = ResolveResponseContentType(req);

			if (appHost != null)
			{
				foreach (var resolver in appHost.CatchAllHandlers.ToList())
				{
					var handler = resolver(req.HttpMethod, pathInfo, pathInfo);
					if (handler == null)
						continue;
					var ssHandler = handler as IServiceStackHttpHandler;
					if (ssHandler != null)
						ssHandler.ProcessRequest(req, res, req.OperationName);
					else if (HttpContext.Current != null)
						handler.ProcessRequest(HttpContext.Current);
					else
						throw new NotSupportedException(handler.GetType().Name + " needs an ASP.NET request.");
					return;
				}
			}

			var controller = EndpointHost.ServiceController;
			var restPath = controller == null ? null : controller.GetRestPathForRequest(req.HttpMethod, pathInfo);
			if (restPath == null)
			{
				if (controller != null && controller.PathExistsForOtherVerb(pathInfo))
				{
					res.StatusCode = (int)HttpStatusCode.MethodNotAllowed;
					WriteResponse(req, res, ServiceRunner<object>.CreateErrorResponse(
						new HttpError(HttpStatusCode.MethodNotAllowed, "MethodNotAllowed", "Method '" + req.HttpMethod + "' is not allowed for " + pathInfo)));
					return;
				}
				WriteNotFound(req, res);
				return;
			}

			if (wrapper != null)
				wrapper.OperationName = restPath.RequestType.Name;

			var request = CreateRequestDto(restPath.RequestType, req, restPath);
			if (ApplyRequestFilters(req, res, request))
				return;

			var response = ExecuteService(req, res, request);
			if (res.IsClosed)
				return;
			if (ApplyResponseFilters(req, res, response))
				return;
			WriteResponse(req, res, response);
		}

		public static void WriteNotFound(IHttpRequest req, IHttpResponse res)
		{
			IServiceStackHttpHandler notFound;
			var handlers = EndpointHost.Config.CustomHttpHandlers;
			if (handlers != null && handlers.TryGetValue(HttpStatusCode.NotFound, out notFound) && notFound != null)
				notFound.ProcessRequest(req, res, req.OperationName);
			else
				new NotFoundHttpHandler().ProcessRequest(req, res, req.OperationName);
		}

		/// <summary>The DTO: JSON (or other non-form) body first, then path variables, query string and form fields.</summary>
		public static object CreateRequestDto(Type requestType, IHttpRequest req, RestPath restPath)
		{
			object request = null;
			var contentType = req.ContentType ?? string.Empty;
			var isForm = contentType.StartsWith(ContentType.FormUrlEncoded, StringComparison.OrdinalIgnoreCase)
				|| contentType.StartsWith(ContentType.MultiPartFormData, StringComparison.OrdinalIgnoreCase);
			if (!isForm && req.ContentLength > 0)
			{
				var body = req.GetRawBody();
				if (!string.IsNullOrWhiteSpace(body))
				{
					try
					{
						request = JsonSerializer.DeserializeFromString(body, requestType);
					}
					catch (Exception ex)
					{
						throw new SerializationException("Could not deserialize '" + contentType + "' request into " + requestType.Name + ": " + ex.Message, ex);
					}
				}
			}

			var parameters = new NameValueCollection();
			var query = req.QueryString;
			if (query != null)
			{
				foreach (string key in query.Keys)
				{
					if (key != null && !string.Equals(key, "format", StringComparison.OrdinalIgnoreCase))
						parameters[key] = query[key];
				}
			}
			if (isForm && req.FormData != null)
			{
				foreach (string key in req.FormData.Keys)
				{
					if (key != null)
						parameters[key] = req.FormData[key];
				}
			}

			if (restPath != null)
				return restPath.CreateRequest(req.PathInfo, parameters, request);

			request = request ?? Activator.CreateInstance(requestType);
			var values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string key in parameters.Keys)
				values[key] = parameters[key];
			RequestBinder.Populate(request, values);
			return request;
		}

		/// <summary>Request filters; true when one of them closed the response.</summary>
		public static bool ApplyRequestFilters(IHttpRequest req, IHttpResponse res, object request)
		{
			var attributes = request == null
				? new IHasRequestFilter[0]
				: request.GetType().GetCustomAttributes(true).OfType<IHasRequestFilter>().OrderBy(x => x.Priority).ToArray();

			foreach (var attribute in attributes.Where(x => x.Priority < 0))
			{
				attribute.Copy().RequestFilter(req, res, request);
				if (res.IsClosed)
					return true;
			}

			var appHost = EndpointHost.AppHost;
			if (appHost != null)
			{
				foreach (var filter in appHost.RequestFilters.ToList())
				{
					filter(req, res, request);
					if (res.IsClosed)
						return true;
				}
			}

			foreach (var attribute in attributes.Where(x => x.Priority >= 0))
			{
				attribute.Copy().RequestFilter(req, res, request);
				if (res.IsClosed)
					return true;
			}
			return false;
		}

		/// <summary>Response filters; true when one of them closed the response.</summary>
		public static bool ApplyResponseFilters(IHttpRequest req, IHttpResponse res, object response)
		{
			var appHost = EndpointHost.AppHost;
			if (appHost == null)
				return false;
			foreach (var filter in appHost.ResponseFilters.ToList())
			{
				filter(req, res, response);
				if (res.IsClosed)
					return true;
			}
			return false;
		}

		public static object ExecuteService(IHttpRequest req, IHttpResponse res, object request)
		{
			var context = new HttpRequestContext(req, res, request);
			return EndpointHost.ServiceController.Execute(request, context, req.HttpMethod);
		}

		/// <summary>?format= first, then the Accept header, then the host's DefaultContentType.</summary>
		public static string ResolveResponseContentType(IHttpRequest req)
		{
			var format = req.QueryString == null ? null : req.QueryString["format"];
			var fromFormat = ContentTypeOfFormat(format);
			if (fromFormat != null)
				return fromFormat;

			var config = EndpointHost.Config;
			var defaultType = string.IsNullOrEmpty(config.DefaultContentType) ? ContentType.Json : config.DefaultContentType;
			var accept = req.AcceptTypes ?? new string[0];
			foreach (var type in accept)
			{
				if (type.StartsWith(ContentType.Json, StringComparison.OrdinalIgnoreCase) || type.StartsWith("text/javascript", StringComparison.OrdinalIgnoreCase))
					return ContentType.Json;
				if (type.StartsWith(ContentType.Html, StringComparison.OrdinalIgnoreCase) && config.IsFeatureEnabled(Feature.Html))
					return ContentType.Html;
				if (type == "*/*")
					return defaultType;
			}
			return defaultType;
		}

		public static string ContentTypeOfFormat(string format)
		{
			switch ((format ?? string.Empty).ToLowerInvariant())
			{
				case "json":
					return ContentType.Json;
				case "html":
					return ContentType.Html;
				case "xml":
					return ContentType.Xml;
				case "jsv":
					return ContentType.Jsv;
				case "csv":
					return ContentType.Csv;
				default:
					return null;
			}
		}

		/// <summary>Writes the answer and closes the response.</summary>
		public static void WriteResponse(IHttpRequest req, IHttpResponse res, object response)
		{
			if (res.IsClosed)
				return;

			var exception = response as Exception;
			if (exception != null)
			{
				WriteError(req, res, exception);
				return;
			}

			object body = response;
			string view = null;
			var httpResult = response as IHttpResult;
			if (httpResult != null)
			{
				res.StatusCode = (int)httpResult.StatusCode;
				if (!string.IsNullOrEmpty(httpResult.StatusDescription))
					res.StatusDescription = httpResult.StatusDescription;
				foreach (var header in httpResult.Headers)
					res.AddHeader(header.Key, header.Value);
				if (!string.IsNullOrEmpty(httpResult.ContentType))
					res.ContentType = httpResult.ContentType;
				var concrete = httpResult as HttpResult;
				if (concrete != null)
				{
					view = concrete.View;
					if (res.ContentType == null)
						res.ContentType = req.ResponseContentType ?? ContentType.Json;
					if (concrete.WriteRawBody(res.OutputStream))
					{
						res.Close();
						return;
					}
				}
				body = httpResult.Response;
			}

			if (body == null)
			{
				res.Close();
				return;
			}

			var contentType = res.ContentType;
			if (string.IsNullOrEmpty(contentType) || httpResult == null || string.IsNullOrEmpty(httpResult.ContentType))
				contentType = view != null ? ContentType.Html : (req.ResponseContentType ?? ContentType.Json);

			var text = body as string;
			if (text != null)
			{
				res.ContentType = contentType == ContentType.Json && httpResult == null ? ContentType.PlainText : contentType;
				res.Write(text);
				res.Close();
				return;
			}

			if (contentType.StartsWith(ContentType.Html, StringComparison.OrdinalIgnoreCase))
			{
				res.ContentType = ContentType.Html + ContentType.Utf8Suffix;
				var renderer = HtmlRenderer;
				if (renderer != null && renderer(req, res, body, view))
				{
					res.Close();
					return;
				}
				res.Write(RenderSnapshot(req, body));
				res.Close();
				return;
			}

			res.ContentType = ContentType.Json + ContentType.Utf8Suffix;
			res.Write(JsonSerializer.SerializeToString(body, body.GetType()));
			res.Close();
		}

		/// <summary>Renders a DTO as HTML for a named view (set by the Razor stand-in); false when it does not.</summary>
		public static Func<IHttpRequest, IHttpResponse, object, string, bool> HtmlRenderer { get; set; }

		private static string RenderSnapshot(IHttpRequest req, object body)
		{
			var json = JsonSerializer.SerializeToString(body, body.GetType());
			return "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + HttpUtility.HtmlEncode(req.OperationName ?? body.GetType().Name)
				+ "</title></head><body><pre>" + HttpUtility.HtmlEncode(json) + "</pre></body></html>";
		}

		/// <summary>Error answer: the exception's status and an ErrorResponse with its ResponseStatus.</summary>
		public static void WriteError(IHttpRequest req, IHttpResponse res, Exception ex)
		{
			if (res.IsClosed)
				return;
			res.StatusCode = ex.ToStatusCode();
			res.ContentType = ContentType.Json + ContentType.Utf8Suffix;
			var error = ServiceRunner<object>.CreateErrorResponse(ex);
			res.Write(JsonSerializer.SerializeToString(error, error.GetType()));
			res.Close();
		}

		/// <summary>The host's ExceptionHandler, else the HTML error handler for HTML requests, else a JSON error answer.</summary>
		public static void HandleUncaughtException(IHttpRequest req, IHttpResponse res, string operationName, Exception ex)
		{
			if (res.IsClosed)
				return;
			try
			{
				var appHost = EndpointHost.AppHost;
				if (appHost != null && appHost.ExceptionHandler != null)
				{
					appHost.ExceptionHandler(req, res, operationName, ex);
					return;
				}
				var htmlHandler = EndpointHost.Config.GlobalHtmlErrorHttpHandler;
				if (htmlHandler != null && string.Equals(req.ResponseContentType, ContentType.Html, StringComparison.OrdinalIgnoreCase))
				{
					req.Items["Model"] = ServiceRunner<object>.CreateErrorResponse(ex);
					htmlHandler.ProcessRequest(req, res, operationName);
					return;
				}
				WriteError(req, res, ex);
			}
			catch (Exception)
			{
				if (!res.IsClosed)
				{
					res.StatusCode = (int)HttpStatusCode.InternalServerError;
					res.Close();
				}
			}
		}
	}

	/// <summary>IRequestContext of a request being served.</summary>
	public class HttpRequestContext : IRequestContext
	{
		private readonly IHttpRequest httpReq;
		private readonly IHttpResponse httpRes;

		public HttpRequestContext(IHttpRequest httpReq, IHttpResponse httpRes, object requestDto)
		{
			this.httpReq = httpReq;
			this.httpRes = httpRes;
			RequestDto = requestDto;
		}

		public object RequestDto { get; private set; }

		public T Get<T>() where T : class
		{
			if (typeof(T) == typeof(IHttpRequest) || typeof(T).IsInstanceOfType(httpReq))
				return httpReq as T;
			if (typeof(T) == typeof(IHttpResponse) || typeof(T).IsInstanceOfType(httpRes))
				return httpRes as T;
			return httpReq.TryResolve<T>();
		}

		public string IpAddress
		{
			get { return httpReq.RemoteIp ?? httpReq.UserHostAddress; }
		}

		public string GetHeader(string headerName)
		{
			return httpReq.Headers == null ? null : httpReq.Headers[headerName];
		}

		public IDictionary<string, Cookie> Cookies
		{
			get { return httpReq.Cookies; }
		}

		public string ContentType
		{
			get { return httpReq.ContentType; }
		}

		public string ResponseContentType
		{
			get { return httpReq.ResponseContentType; }
			set { httpReq.ResponseContentType = value; }
		}

		public string CompressionType
		{
			get
			{
				var encoding = GetHeader("Accept-Encoding") ?? string.Empty;
				return encoding.Contains("deflate") ? "deflate" : encoding.Contains("gzip") ? "gzip" : null;
			}
		}

		public string AbsoluteUri
		{
			get { return httpReq.AbsoluteUri; }
		}

		public string PathInfo
		{
			get { return httpReq.PathInfo; }
		}

		public IFile[] Files
		{
			get { return httpReq.Files; }
		}

		public void Dispose()
		{
		}
	}
}
