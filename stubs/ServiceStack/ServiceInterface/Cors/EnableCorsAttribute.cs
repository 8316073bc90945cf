// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Cors, written from the callers.
using System;
using System.Linq;
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceInterface.Cors
{
	/// <summary>
	/// Adds the CORS headers to the answers of a service or action. Origins are a space (or comma)
	/// separated list; the request's Origin is echoed when it is in the list ("*" allows any).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true)]
	public class EnableCorsAttribute : Attribute, IHasResponseFilter
	{
		public const string DefaultOrigin = "*";
		public const string DefaultMethods = "GET, POST, PUT, DELETE, OPTIONS";
		public const string DefaultHeaders = "Content-Type";

		public EnableCorsAttribute(string allowedOrigins = DefaultOrigin, string allowedMethods = DefaultMethods, string allowedHeaders = DefaultHeaders, bool allowCredentials = false)
		{
			AllowedOrigins = allowedOrigins;
			AllowedMethods = allowedMethods;
			AllowedHeaders = allowedHeaders;
			AllowCredentials = allowCredentials;
		}

		public string AllowedOrigins { get; private set; }

		public string AllowedMethods { get; private set; }

		public string AllowedHeaders { get; private set; }

		public bool AllowCredentials { get; private set; }

		public int Priority
		{
			get { return 0; }
		}

		public void ResponseFilter(IHttpRequest req, IHttpResponse res, object response)
		{
			var origins = (AllowedOrigins ?? DefaultOrigin).Split(new[] { ' ', ',' }, StringSplitOptions.RemoveEmptyEntries);
			var requestOrigin = req == null || req.Headers == null ? null : req.Headers["Origin"];
			string allowOrigin = null;
			if (origins.Contains(DefaultOrigin))
				allowOrigin = AllowCredentials && requestOrigin != null ? requestOrigin : DefaultOrigin;
			else if (requestOrigin != null && origins.Any(o => string.Equals(o.TrimEnd('/'), requestOrigin.TrimEnd('/'), StringComparison.OrdinalIgnoreCase)))
				allowOrigin = requestOrigin;

			if (allowOrigin == null)
				return;

			res.AddHeader("Access-Control-Allow-Origin", allowOrigin);
			if (!string.IsNullOrEmpty(AllowedMethods))
				res.AddHeader("Access-Control-Allow-Methods", AllowedMethods);
			if (!string.IsNullOrEmpty(AllowedHeaders))
				res.AddHeader("Access-Control-Allow-Headers", AllowedHeaders);
			if (AllowCredentials)
				res.AddHeader("Access-Control-Allow-Credentials", "true");
		}

		public IHasResponseFilter Copy()
		{
			return (IHasResponseFilter)MemberwiseClone();
		}
	}
}
