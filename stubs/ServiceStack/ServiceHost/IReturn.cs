// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
namespace ServiceStack.ServiceHost
{
	/// <summary>Marker of a request DTO that has a response.</summary>
	public interface IReturn
	{
	}

	/// <summary>Request DTO whose response is a T.</summary>
	public interface IReturn<T> : IReturn
	{
	}

	/// <summary>Request DTO without a response body.</summary>
	public interface IReturnVoid : IReturn
	{
	}

	/// <summary>Marker of a service class.</summary>
	public interface IService
	{
	}

	/// <summary>Resolves dependencies from the host's container; default(T) when not registered.</summary>
	public interface IResolver
	{
		T TryResolve<T>();
	}
}
