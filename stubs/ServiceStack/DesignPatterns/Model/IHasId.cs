// Stands in for ServiceStack v3 (not served): ServiceStack.DesignPatterns.Model, written from the callers.
namespace ServiceStack.DesignPatterns.Model
{
	/// <summary>An entity with an identifier.</summary>
	public interface IHasId<T>
	{
		T Id { get; }
	}
}
