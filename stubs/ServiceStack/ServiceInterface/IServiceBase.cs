// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceInterface, written from the callers.
using ServiceStack.ServiceHost;

namespace ServiceStack.ServiceInterface
{
	/// <summary>A service as seen by auth providers and sessions.</summary>
	public interface IServiceBase : IResolver
	{
		IRequestContext RequestContext { get; }

		/// <summary>Resolves a service type from the container and injects the current request context into it.</summary>
		T ResolveService<T>();
	}
}
