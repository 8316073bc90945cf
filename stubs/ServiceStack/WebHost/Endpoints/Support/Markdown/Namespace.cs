// Stands in for ServiceStack v3 (not served): ServiceStack.WebHost.Endpoints.Support.Markdown, written from the callers.
namespace ServiceStack.WebHost.Endpoints.Support.Markdown
{
	// Imported by the code but none of its types is used: this keeps the namespace in existence.
	internal static class WebHostEndpointsSupportMarkdownNamespace
	{
	}
}
