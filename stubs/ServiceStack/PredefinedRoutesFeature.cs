// Stands in for ServiceStack v3 (not served): root namespace ServiceStack, written from the callers.
using ServiceStack.WebHost.Endpoints;

namespace ServiceStack
{
	/// <summary>
	/// The v3 "/json/reply/{Operation}" routes. The hosts remove this plugin; while it is present the
	/// host also answers /{format}/reply/{RequestType} and /{format}/oneway/{RequestType}.
	/// </summary>
	public class PredefinedRoutesFeature : IPlugin
	{
		public void Register(IAppHost appHost)
		{
			appHost.CatchAllHandlers.Add(ServiceStack.WebHost.Endpoints.Support.PredefinedRoutes.Resolve);
		}
	}
}
