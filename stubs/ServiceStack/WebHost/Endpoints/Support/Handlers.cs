// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support, written from the callers.
using System;
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Web;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.Text;

namespace ServiceStack.WebHost.Endpoints.Support
{
	/// <summary>
	/// Base of handlers that serve a request themselves: an ASP.NET IHttpHandler and an
	/// IServiceStackHttpHandler; DeserializeHttpRequest builds a DTO from the body, query and form.
	/// </summary>
	public abstract class EndpointHandlerBase : IServiceStackHttpHandler, IHttpHandler
	{
		public string RequestName { get; set; }

		public abstract object CreateRequest(IHttpRequest request, string operationName);

		public abstract object GetResponse(IHttpRequest httpReq, IHttpResponse httpRes, object request);

		public virtual void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
		{
			var request = CreateRequest(httpReq, operationName);
			var response = GetResponse(httpReq, httpRes, request);
			if (!httpRes.IsClosed)
				RequestPipeline.WriteResponse(httpReq, httpRes, response);
		}

		/// <summary>The DTO of the type from the request: JSON body first, then query string and form fields.</summary>
		protected static object DeserializeHttpRequest(Type operationType, IHttpRequest httpReq, string contentType)
		{
			// The contentType argument is ignored in this stub, and the DTO always comes from the
			// shared request pipeline. ServiceStack instead picks the body's deserializer from
			// that content type.
			return RequestPipeline.CreateRequestDto(operationType, httpReq, null);
		}

		public virtual void ProcessRequest(HttpContext context)
		{
			var pathInfo = AppHostBase.GetPathInfo(context);
			var req = new AspNetRequestWrapper(context, pathInfo);
			var res = new AspNetResponseWrapper(context);
			RequestPipeline.Run(req, res, () => ProcessRequest(req, res, RequestName ?? GetType().Name));
		}

		public virtual bool IsReusable
		{
			get { return false; }
		}
	}

	/// <summary>404 answer: "Handler for Request not found" with the request details.</summary>
	public class NotFoundHttpHandler : IServiceStackHttpHandler, IHttpHandler
	{
		public bool? IsIntegratedPipeline { get; set; }

		public string WebHostPhysicalPath { get; set; }

		public string ApplicationBaseUrl { get; set; }

		public void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
		{
			httpRes.StatusCode = (int)HttpStatusCode.NotFound;
			httpRes.ContentType = ContentType.PlainText;
			httpRes.Write(string.Format("Handler for Request not found: \n\nRequest.HttpMethod: {0}\nRequest.PathInfo: {1}\nRequest.QueryString: {2}\nRequest.RawUrl: {3}\n",
				httpReq.HttpMethod, httpReq.PathInfo, httpReq.QueryString, httpReq.RawUrl));
			httpRes.Close();
		}

		public void ProcessRequest(HttpContext context)
		{
			var req = new AspNetRequestWrapper(context, AppHostBase.GetPathInfo(context));
			ProcessRequest(req, new AspNetResponseWrapper(context), null);
		}

		public bool IsReusable
		{
			get { return true; }
		}
	}

	/// <summary>403 answer.</summary>
	public class ForbiddenHttpHandler : IServiceStackHttpHandler, IHttpHandler
	{
		public bool? IsIntegratedPipeline { get; set; }

		public string WebHostPhysicalPath { get; set; }

		public string ApplicationBaseUrl { get; set; }

		public void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
		{
			httpRes.StatusCode = (int)HttpStatusCode.Forbidden;
			httpRes.ContentType = ContentType.PlainText;
			httpRes.Write(string.Format("Forbidden\n\nRequest.HttpMethod: {0}\nRequest.PathInfo: {1}\nRequest.RawUrl: {2}\n",
				httpReq.HttpMethod, httpReq.PathInfo, httpReq.RawUrl));
			httpRes.Close();
		}

		public void ProcessRequest(HttpContext context)
		{
			var req = new AspNetRequestWrapper(context, AppHostBase.GetPathInfo(context));
			ProcessRequest(req, new AspNetResponseWrapper(context), null);
		}

		public bool IsReusable
		{
			get { return true; }
		}
	}

	/// <summary>The v3 predefined routes: /{format}/reply/{RequestType} and /{format}/oneway/{RequestType}.</summary>
	public static class PredefinedRoutes
	{
		public static IHttpHandler Resolve(string httpMethod, string pathInfo, string filePath)
		{
			var parts = RestPath.SplitPath(pathInfo);
			if (parts.Length != 3 || (parts[1] != "reply" && parts[1] != "oneway"))
				return null;
			var controller = EndpointHost.ServiceController;
			var requestType = controller == null ? null : controller.RequestTypes.FirstOrDefault(t => string.Equals(t.Name, parts[2], StringComparison.OrdinalIgnoreCase));
			return requestType == null ? null : new PredefinedRouteHandler(requestType, parts[0]);
		}

		private class PredefinedRouteHandler : EndpointHandlerBase
		{
			private readonly Type requestType;
			private readonly string format;

			public PredefinedRouteHandler(Type requestType, string format)
			{
				this.requestType = requestType;
				this.format = format;
			}

			public override object CreateRequest(IHttpRequest request, string operationName)
			{
				return RequestPipeline.CreateRequestDto(requestType, request, null);
			}

			public override object GetResponse(IHttpRequest httpReq, IHttpResponse httpRes, object request)
			{
				return RequestPipeline.ExecuteService(httpReq, httpRes, request);
			}

			public override void ProcessRequest(IHttpRequest httpReq, IHttpResponse httpRes, string operationName)
			{
				var wrapper = httpReq as HttpRequestWrapperBase;
				if (wrapper != null)
				{
					wrapper.OperationName = requestType.Name;
					wrapper.ResponseContentType = RequestPipeline.ContentTypeOfFormat(format) ?? wrapper.ResponseContentType;
				}
				var request = CreateRequest(httpReq, requestType.Name);
				if (RequestPipeline.ApplyRequestFilters(httpReq, httpRes, request))
					return;
				var response = GetResponse(httpReq, httpRes, request);
				if (httpRes.IsClosed)
					return;
				if (RequestPipeline.ApplyResponseFilters(httpReq, httpRes, response))
					return;
				RequestPipeline.WriteResponse(httpReq, httpRes, response);
			}
		}
	}
}
