// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints, written from the callers.
using System;
using System.Collections.Generic;
using System.Net;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;

namespace ServiceStack.WebHost.Endpoints
{
	/// <summary>
	/// Host settings. As in v3, a new instance starts as a copy of the current one (EndpointHost.Config),
	/// so values set before Init (e.g. ServiceStackHandlerFactoryPath) survive SetConfig(new ...).
	/// </summary>
	public class EndpointHostConfig
	{
		public EndpointHostConfig()
		{
			var current = EndpointHost.ConfigOrNull;
			if (current == null)
			{
				DefaultContentType = ContentType.Json;
				EnableFeatures = Feature.All;
				GlobalResponseHeaders = new Dictionary<string, string>();
				CustomHttpHandlers = new Dictionary<HttpStatusCode, IServiceStackHttpHandler>();
				MapExceptionToStatusCode = new Dictionary<Type, int>();
				AllowRouteContentTypeExtensions = true;
				SoapServiceName = "SyncReply";
				ApiVersion = "1.0";
				WsdlServiceNamespace = "http://schemas.servicestack.net/types";
				WsdlSoapActionNamespace = WsdlServiceNamespace;
				return;
			}

			ServiceName = current.ServiceName;
			ServiceManager = current.ServiceManager;
			DefaultContentType = current.DefaultContentType;
			DebugMode = current.DebugMode;
			ServiceStackHandlerFactoryPath = current.ServiceStackHandlerFactoryPath;
			MetadataRedirectPath = current.MetadataRedirectPath;
			DefaultRedirectPath = current.DefaultRedirectPath;
			GlobalResponseHeaders = new Dictionary<string, string>(current.GlobalResponseHeaders);
			CustomHttpHandlers = new Dictionary<HttpStatusCode, IServiceStackHttpHandler>(current.CustomHttpHandlers);
			GlobalHtmlErrorHttpHandler = current.GlobalHtmlErrorHttpHandler;
			MapExceptionToStatusCode = new Dictionary<Type, int>(current.MapExceptionToStatusCode);
			EnableFeatures = current.EnableFeatures;
			AllowRouteContentTypeExtensions = current.AllowRouteContentTypeExtensions;
			MetadataVisibility = current.MetadataVisibility;
			OnlySendSessionCookiesSecurely = current.OnlySendSessionCookiesSecurely;
			CookiesSameSiteMode = current.CookiesSameSiteMode;
			WsdlServiceNamespace = current.WsdlServiceNamespace;
			WsdlSoapActionNamespace = current.WsdlSoapActionNamespace;
			SoapServiceName = current.SoapServiceName;
			ApiVersion = current.ApiVersion;
		}

		/// <summary>Version of the API as the metadata (Swagger resource listing) reports it; "1.0" by default.</summary>
		public string ApiVersion { get; set; }

		public string ServiceName { get; set; }

		public ServiceManager ServiceManager { get; set; }

		/// <summary>Content type of answers when the request names none (?format= or Accept).</summary>
		public string DefaultContentType { get; set; }

		/// <summary>Adds stack traces to error answers.</summary>
		public bool DebugMode { get; set; }

		/// <summary>Path prefix the services are served under ("api" → /api/...), null for the root.</summary>
		public string ServiceStackHandlerFactoryPath { get; set; }

		public string MetadataRedirectPath { get; set; }

		public string DefaultRedirectPath { get; set; }

		/// <summary>Headers added to every answer.</summary>
		public Dictionary<string, string> GlobalResponseHeaders { get; set; }

		/// <summary>Handlers for answers by status (404 when no route matches, 403).</summary>
		public Dictionary<HttpStatusCode, IServiceStackHttpHandler> CustomHttpHandlers { get; set; }

		/// <summary>Writes the error answer of HTML requests.</summary>
		public IServiceStackHttpHandler GlobalHtmlErrorHttpHandler { get; set; }

		/// <summary>Exception type → HTTP status (read by ToStatusCode()).</summary>
		public Dictionary<Type, int> MapExceptionToStatusCode { get; set; }

		public Feature EnableFeatures { get; set; }

		public bool AllowRouteContentTypeExtensions { get; set; }

		public EndpointAttributes MetadataVisibility { get; set; }

		/// <summary>Session cookies get the Secure flag when the request came over HTTPS.</summary>
		public bool OnlySendSessionCookiesSecurely { get; set; }

		/// <summary>SameSite value of the session cookies ("Lax", "Strict", "None"); empty for none.</summary>
		public string CookiesSameSiteMode { get; set; }

		public string WsdlServiceNamespace { get; set; }

		public string WsdlSoapActionNamespace { get; set; }

		public string SoapServiceName { get; set; }

		public bool IsFeatureEnabled(Feature feature)
		{
			return (EnableFeatures & feature) != 0;
		}
	}
}
