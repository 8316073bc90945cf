// Stands in for SimpleInjector.Integration.Web 4.x (not served): SimpleInjector.Integration.Web, written from the callers.
using System;
using System.Web;
using SimpleInjector;

[assembly: PreApplicationStartMethod(typeof(SimpleInjector.Integration.Web.SimpleInjectorHttpModule), "Initialize")]

namespace SimpleInjector.Integration.Web
{
	/// <summary>
	/// Scoped lifestyle whose scope is the current ASP.NET request: one Scope per request, kept in
	/// HttpContext.Current.Items and disposed when the request ends (SimpleInjectorHttpModule).
	/// Outside a request there is no scope.
	/// </summary>
	public sealed class WebRequestLifestyle : ScopedLifestyle
	{
		private static readonly object ScopeKey = new object();

		public WebRequestLifestyle()
			: base("Web Request")
		{
		}

		protected override Func<Scope> CreateCurrentScopeProvider(Container container)
		{
			return () => GetOrCreateScope(container);
		}

		protected override Scope GetCurrentScopeCore(Container container)
		{
			return GetOrCreateScope(container);
		}

		/// <summary>Disposes the scope of the request (its scoped instances).</summary>
		internal static void CleanUpWebRequest(HttpContext context)
		{
			if (context == null)
				return;
			var scope = context.Items[ScopeKey] as Scope;
			if (scope == null)
				return;
			context.Items.Remove(ScopeKey);
			scope.Dispose();
		}

		private static Scope GetOrCreateScope(Container container)
		{
			var context = HttpContext.Current;
			if (context == null)
				return null;
			var scope = context.Items[ScopeKey] as Scope;
			if (scope == null)
				context.Items[ScopeKey] = scope = new Scope(container);
			return scope;
		}
	}

	/// <summary>Ends the request's scope at EndRequest; registered before the application starts.</summary>
	public sealed class SimpleInjectorHttpModule : IHttpModule
	{
		private static bool initialized;

		public static void Initialize()
		{
			if (initialized)
				return;
			initialized = true;
			HttpApplication.RegisterModule(typeof(SimpleInjectorHttpModule));
		}

		public void Init(HttpApplication context)
		{
			context.EndRequest += (sender, e) => WebRequestLifestyle.CleanUpWebRequest(HttpContext.Current);
		}

		public void Dispose()
		{
		}
	}
}
