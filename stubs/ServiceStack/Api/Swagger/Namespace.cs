// Stands in for ServiceStack v3 (not served): ServiceStack.Api.Swagger, written from the callers.
namespace ServiceStack.Api.Swagger
{
	// Imported by the code but none of its types is used: this keeps the namespace in existence.
	internal static class ApiSwaggerNamespace
	{
	}
}
