// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Utils, written from the callers.
namespace ServiceStack.Common.Utils
{
	// Imported by the code but none of its types is used: this keeps the namespace in existence.
	internal static class CommonUtilsNamespace
	{
	}
}
