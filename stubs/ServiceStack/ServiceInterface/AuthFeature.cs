// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface (AuthFeature lives here in v3, beside its Auth namespace), written from the callers.
using System;
using System.Collections.Generic;
using System.Linq;
using ServiceStack.Common.Web;
using ServiceStack.ServiceHost;
using ServiceStack.ServiceInterface.Auth;
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack.ServiceInterface
{
	/// <summary>
	/// Adds sign-in: the AuthService at ServiceRoutes ("/auth", "/auth/{provider}" by default), the
	/// providers, the session type, and the session cookies (SessionFeature).
	/// </summary>
	public class AuthFeature : IPlugin
	{
		private readonly Func<IAuthSession> sessionFactory;
		private readonly IAuthProvider[] authProviders;

		public AuthFeature(Func<IAuthSession> sessionFactory, IAuthProvider[] authProviders, string htmlRedirect = "~/login")
		{
			this.sessionFactory = sessionFactory;
			this.authProviders = authProviders;
			HtmlRedirect = htmlRedirect;
			ServiceRoutes = new Dictionary<Type, string[]>
			{
				{ typeof(AuthService), new[] { "/auth", "/auth/{provider}" } },
			};
		}

		/// <summary>Where HTML requests that are not signed in are sent.</summary>
		public static string HtmlRedirect { get; set; }

		public Dictionary<Type, string[]> ServiceRoutes { get; set; }

		public bool IncludeAssignRoleServices { get; set; }

		public void Register(IAppHost appHost)
		{
			AuthService.Init(sessionFactory, authProviders);
			foreach (var route in ServiceRoutes)
				appHost.RegisterService(route.Key, route.Value);
			appHost.LoadPlugin(new SessionFeature());
		}
	}
}
