// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface.Auth, written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Common.Web;
using ServiceStack.FluentValidation;
using ServiceStack.Logging;
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceInterface.Auth
{
	/// <summary>A way of signing in (the fork's IsAuthorized also gets the client's IP address).</summary>
	public interface IAuthProvider
	{
		string AuthRealm { get; set; }

		string Provider { get; set; }

		string CallbackUrl { get; set; }

		object Logout(IServiceBase service, Auth request);

		object Authenticate(IServiceBase authService, IAuthSession session, Auth request);

		bool IsAuthorized(string clientIpAddress, IAuthSession session, IOAuthTokens tokens, Auth request = null);
	}

	/// <summary>Base of providers: logout, saving the session after sign-in, the 401 answer.</summary>
	public abstract class AuthProvider : IAuthProvider
	{
		protected static readonly ILog Log = LogManager.GetLogger(typeof(AuthProvider));

		protected AuthProvider()
		{
			SessionExpiry = SessionFeature.DefaultSessionExpiry;
		}

		public TimeSpan SessionExpiry { get; set; }

		public string AuthRealm { get; set; }

		public string Provider { get; set; }

		public string CallbackUrl { get; set; }

		/// <summary>Runs the session's OnLogout, removes it, and answers (a redirect for HTML requests).</summary>
		public virtual object Logout(IServiceBase service, Auth request)
		{
			var session = service.GetSession();
			var referrerUrl = (request != null ? request.Continue : null)
				?? session.ReferrerUrl
				?? service.RequestContext.GetHeader("Referer")
				?? CallbackUrl;

			session.OnLogout(service);
			service.RemoveSession();

			if (service.RequestContext.ResponseContentType == MimeTypes.Html && !string.IsNullOrEmpty(referrerUrl))
				return service.Redirect(referrerUrl.AddHashParam("s", "-1"));

			return new AuthResponse();
		}

		public abstract object Authenticate(IServiceBase authService, IAuthSession session, Auth request);

		public abstract bool IsAuthorized(string clientIpAddress, IAuthSession session, IOAuthTokens tokens, Auth request = null);

		/// <summary>Marks the session authenticated, saves it (SessionExpiry) and runs the session's OnAuthenticated.</summary>
		public virtual void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo)
		{
			session.IsAuthenticated = true;
			session.LastModified = DateTime.UtcNow;
			authService.SaveSession(session, SessionExpiry);
			session.OnAuthenticated(authService, session, tokens, authInfo);
		}

		/// <summary>401 with a challenge for this provider and realm.</summary>
		public virtual void OnFailedAuthentication(IAuthSession session, IHttpRequest httpReq, IHttpResponse httpRes)
		{
			httpRes.StatusCode = 401;
			httpRes.AddHeader("WWW-Authenticate", string.Format("{0} realm=\"{1}\"", Provider, AuthRealm));
			httpRes.Close();
		}

		/// <summary>True when the session has no user yet or belongs to that user name.</summary>
		protected bool LoginMatchesSession(IAuthSession session, string userName)
		{
			if (session == null || userName == null)
				return false;
			var isEmail = userName.Contains("@");
			if (isEmail)
			{
				if (!userName.Equals(session.Email, StringComparison.OrdinalIgnoreCase) && !userName.Equals(session.UserAuthName, StringComparison.OrdinalIgnoreCase))
					return false;
			}
			else if (!userName.Equals(session.UserAuthName, StringComparison.OrdinalIgnoreCase))
			{
				return false;
			}
			return true;
		}

		public static void HandleFailedAuth(IAuthProvider authProvider, IAuthSession session, IHttpRequest httpReq, IHttpResponse httpRes)
		{
			var baseProvider = authProvider as AuthProvider;
			if (baseProvider != null)
			{
				baseProvider.OnFailedAuthentication(session, httpReq, httpRes);
				return;
			}
			httpRes.StatusCode = 401;
			httpRes.AddHeader("WWW-Authenticate", string.Format("{0} realm=\"{1}\"", authProvider.Provider, authProvider.AuthRealm));
			httpRes.Close();
		}
	}

	/// <summary>Sign-in with UserName and Password (provider "credentials").</summary>
	public class CredentialsAuthProvider : AuthProvider
	{
		public const string Name = "credentials";
		public const string Realm = "/auth/credentials";

		/// <summary>UserName and Password must be given.</summary>
		public class CredentialsAuthValidator : AbstractValidator<Auth>
		{
			public CredentialsAuthValidator()
			{
				RuleFor(x => x.UserName).NotEmpty();
				RuleFor(x => x.Password).NotEmpty();
			}
		}

		public CredentialsAuthProvider()
		{
			Provider = Name;
			AuthRealm = Realm;
		}

		/// <summary>Checks the credentials; without a user store registered nothing signs in.</summary>
		public virtual bool TryAuthenticate(IServiceBase authService, string userName, string password)
		{
			Log.Warn("Tried to authenticate without a user store: override TryAuthenticate.");
			return false;
		}

		/// <summary>Authorized when the session has a signed-in user (and, for a request, the same user).</summary>
		public override bool IsAuthorized(string clientIpAddress, IAuthSession session, IOAuthTokens tokens, Auth request = null)
		{
			if (session == null)
				return false;
			if (request != null && !LoginMatchesSession(session, request.UserName))
				return false;
			return !string.IsNullOrEmpty(session.UserAuthName);
		}

		public override object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
		{
			new CredentialsAuthValidator().ValidateAndThrow(request);
			return Authenticate(authService, session, request.UserName, request.Password, request.Continue);
		}

		protected object Authenticate(IServiceBase authService, IAuthSession session, string userName, string password, string referrerUrl)
		{
			if (!LoginMatchesSession(session, userName))
			{
				authService.RemoveSession();
				session = authService.GetSession();
			}

			if (TryAuthenticate(authService, userName, password))
			{
				if (session.UserAuthName == null)
					session.UserAuthName = userName;

				OnAuthenticated(authService, session, null, null);

				return new AuthResponse
				{
					UserName = userName,
					SessionId = session.Id,
					ReferrerUrl = referrerUrl
				};
			}

			throw HttpError.Unauthorized("Invalid UserName or Password");
		}
	}

	/// <summary>Sign-in with an HTTP Basic Authorization header (provider "basic").</summary>
	public class BasicAuthProvider : CredentialsAuthProvider
	{
		public new const string Name = "basic";
		public new const string Realm = "/auth/basic";

		public BasicAuthProvider()
		{
			Provider = Name;
			AuthRealm = Realm;
		}

		public override object Authenticate(IServiceBase authService, IAuthSession session, Auth request)
		{
			var httpReq = authService.RequestContext.Get<IHttpRequest>();
			var basicAuth = httpReq.GetBasicAuthUserAndPassword();
			if (basicAuth == null)
				throw HttpError.Unauthorized("Invalid BasicAuth credentials");

			return Authenticate(authService, session, basicAuth.Value.Key, basicAuth.Value.Value, request == null ? null : request.Continue);
		}
	}
}
