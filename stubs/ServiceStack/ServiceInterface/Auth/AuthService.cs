// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>Signs in (GET/POST /auth/{provider}), signs out (/auth/logout, DELETE /auth).</summary>
	public class AuthService : Service
	{
		public const string BasicProvider = "basic";
		public const string CredentialsProvider = "credentials";
		public const string LogoutAction = "logout";

		private static Func<IAuthSession> sessionFactory;

		public static IAuthProvider[] AuthProviders { get; private set; }

		public static void Init(Func<IAuthSession> factory, params IAuthProvider[] providers)
		{
			if (providers == null || providers.Length == 0)
				throw new ArgumentNullException("providers");
			sessionFactory = factory;
			AuthProviders = providers;
		}

		/// <summary>Makes the session objects (AuthUserSession when AuthFeature gave none).</summary>
		public static Func<IAuthSession> GetSessionFactory()
		{
			return sessionFactory ?? (() => new AuthUserSession());
		}

		public static IAuthProvider GetAuthProvider(string provider)
		{
			if (AuthProviders == null || AuthProviders.Length == 0)
				return null;
			if (provider == LogoutAction)
				return AuthProviders[0];
			return AuthProviders.FirstOrDefault(x => string.Equals(x.Provider, provider, StringComparison.OrdinalIgnoreCase));
		}

		public object Options(Auth request)
		{
			return null;
		}

		public object Get(Auth request)
		{
			return Post(request);
		}

		public object Post(Auth request)
		{
			if (AuthProviders == null || AuthProviders.Length == 0)
				throw new InvalidOperationException("No auth providers have been registered.");

			// Post runs no ValidateFn hook in this stub. In ServiceStack v3's AuthService, Post
			// first calls an optional static ValidateFn, and any response it returns ends the
			// request before sign-in starts.
			var httpReq = RequestContext.Get<IHttpRequest>();
			var httpRes = RequestContext.Get<IHttpResponse>();
			if (request.RememberMe.HasValue)
				httpRes.AddSessionOptions(httpReq, request.RememberMe.Value);

			var provider = request.provider ?? AuthProviders[0].Provider;
			var authProvider = GetAuthProvider(provider);
			if (authProvider == null)
				throw HttpError.NotFound(string.Format("No configuration was added for OAuth provider '{0}'", provider));

			if (string.Equals(request.provider, LogoutAction, StringComparison.OrdinalIgnoreCase))
				return authProvider.Logout(this, request);

			var session = GetSession();
			var isHtml = RequestContext.ResponseContentType == ContentType.Html;
			try
			{
				object response = null;
				if (!authProvider.IsAuthorized(RequestContext.IpAddress, session, GetOAuthTokens(session, provider), request))
					response = authProvider.Authenticate(this, session, request);

				// Authenticate may have replaced the session.
				session = GetSession();
				var referrerUrl = request.Continue ?? session.ReferrerUrl ?? RequestContext.GetHeader("Referer") ?? authProvider.CallbackUrl;
				var alreadyAuthenticated = response == null;
				response = response ?? new AuthResponse
				{
					UserName = session.UserAuthName,
					SessionId = session.Id,
					ReferrerUrl = referrerUrl,
				};

				if (isHtml)
				{
					if (alreadyAuthenticated && !string.IsNullOrEmpty(referrerUrl))
						return this.Redirect(referrerUrl.AddHashParam("s", "0"));
					if (!(response is IHttpResult) && !string.IsNullOrEmpty(referrerUrl))
						return new HttpResult(response) { Location = referrerUrl };
				}
				return response;
			}
			catch (HttpError ex)
			{
				var errorReferrerUrl = RequestContext.GetHeader("Referer");
				if (isHtml && errorReferrerUrl != null)
					return HttpResult.Redirect(errorReferrerUrl.AddHashParam("error", ex.Message));
				throw;
			}
		}

		/// <summary>Signs out: removes the session.</summary>
		public object Delete(Auth request)
		{
			this.RemoveSession();
			return new AuthResponse();
		}

		public static IOAuthTokens GetOAuthTokens(IAuthSession session, string provider)
		{
			if (session == null || session.ProviderOAuthAccess == null)
				return null;
			return session.ProviderOAuthAccess.FirstOrDefault(x => x != null && string.Equals(x.Provider, provider, StringComparison.OrdinalIgnoreCase));
		}
	}
}
