// Stands in for ServiceStack v3's ITypeSerializer<T> (ServiceStack.Text, not served): written from its callers.
namespace ServiceStack.Text
{
	/// <summary>A serializer bound to one type; JsonSerializer&lt;T&gt; is the one the callers create.</summary>
	public interface ITypeSerializer<T>
	{
		string SerializeToString(T value);
	}
}
