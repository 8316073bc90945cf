// Stands in for ServiceStack v3 (not served): ServiceStack.Model, written from the callers.
namespace ServiceStack.Model
{
	// Imported by the code but none of its types is used: this keeps the namespace in existence.
	internal static class ModelNamespace
	{
	}
}
