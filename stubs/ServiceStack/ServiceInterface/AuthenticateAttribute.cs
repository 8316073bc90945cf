// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using System;
using System.Linq;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints.Support;

namespace ServiceStack.ServiceInterface
{
	/// <summary>
	/// Lets the request through only when one of the registered auth providers (or the one named)
	/// says the session is authorized; otherwise HTML requests are redirected to the sign-in page
	/// and other requests get 401.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Method, Inherited = true, AllowMultiple = false)]
	public class AuthenticateAttribute : RequestFilterAttribute
	{
		public AuthenticateAttribute()
			: this(ApplyTo.All)
		{
		}

		public AuthenticateAttribute(ApplyTo applyTo)
			: base(applyTo)
		{
			Priority = -100;
		}

		public AuthenticateAttribute(string provider)
			: this(ApplyTo.All)
		{
			Provider = provider;
		}

		public AuthenticateAttribute(ApplyTo applyTo, string provider)
			: this(applyTo)
		{
			Provider = provider;
		}

		public string Provider { get; set; }

		public string HtmlRedirect { get; set; }

		public override void Execute(IHttpRequest req, IHttpResponse res, object requestDto)
		{
			if (AuthService.AuthProviders == null)
				throw new InvalidOperationException("The AuthService must be initialized by calling AuthService.Init to use an authenticate attribute");

			var matchingProviders = AuthService.AuthProviders.Where(x => string.IsNullOrEmpty(Provider) || x.Provider == Provider).ToList();
			if (matchingProviders.Count == 0)
			{
				res.StatusCode = 500;
				res.Write(string.Format("No OAuth Configs found matching {0} provider", Provider ?? "any"));
				res.Close();
				return;
			}

			if (matchingProviders.Any(x => x.Provider == BasicAuthProvider.Name))
				AuthenticateIfBasicAuth(req, res, requestDto);

			var session = req.GetSession();
			var clientIp = req.RemoteIp ?? req.UserHostAddress;
			if (session == null || !matchingProviders.Any(x => x.IsAuthorized(clientIp, session, AuthService.GetOAuthTokens(session, x.Provider))))
			{
				if (DoHtmlRedirectIfConfigured(req, res))
					return;
				AuthProvider.HandleFailedAuth(matchingProviders[0], session, req, res);
			}
		}

		private static void AuthenticateIfBasicAuth(IHttpRequest req, IHttpResponse res, object requestDto)
		{
			var credentials = req.GetBasicAuthUserAndPassword();
			if (credentials == null)
				return;
			var authService = req.TryResolve<AuthService>() ?? new AuthService();
			authService.RequestContext = new HttpRequestContext(req, res, requestDto);
			authService.Post(new Auth.Auth
			{
				provider = BasicAuthProvider.Name,
				UserName = credentials.Value.Key,
				Password = credentials.Value.Value
			});
		}

		/// <summary>HTML requests go to the sign-in page ("~/" is the site root) with ?redirect= the page asked for.</summary>
		protected bool DoHtmlRedirectIfConfigured(IHttpRequest req, IHttpResponse res)
		{
			var htmlRedirect = HtmlRedirect ?? AuthFeature.HtmlRedirect;
			if (string.IsNullOrEmpty(htmlRedirect) || !string.Equals(req.ResponseContentType, ContentType.Html, StringComparison.OrdinalIgnoreCase))
				return false;
			var url = htmlRedirect.StartsWith("~/") ? htmlRedirect.Substring(1) : htmlRedirect;
			url += (url.Contains("?") ? "&" : "?") + "redirect=" + Uri.EscapeDataString(req.AbsoluteUri ?? string.Empty);
			res.StatusCode = 302;
			res.AddHeader("Location", url);
			res.Close();
			return true;
		}
	}
}
