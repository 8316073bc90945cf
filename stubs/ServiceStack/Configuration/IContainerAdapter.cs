// Stands in for ServiceStack v3 (not served): ServiceStack.Configuration, written from the callers.
namespace ServiceStack.Configuration
{
	/// <summary>Lets the host's container resolve from an outer container.</summary>
	public interface IContainerAdapter
	{
		/// <summary>The registered instance, or default(T) when none.</summary>
		T TryResolve<T>();

		/// <summary>The registered instance; throws when none.</summary>
		T Resolve<T>();
	}
}
