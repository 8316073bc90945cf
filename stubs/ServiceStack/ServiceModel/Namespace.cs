// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceModel, written from the callers.
namespace ServiceStack.ServiceModel
{
	// Imported by the code but none of its types is used: this keeps the namespace in existence.
	internal static class ServiceModelNamespace
	{
	}
}
