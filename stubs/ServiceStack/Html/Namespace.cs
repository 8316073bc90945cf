// Stands in for ServiceStack v3 (not served): ServiceStack.Html, written from the callers.
namespace ServiceStack.Html
{
	// Imported by the code; the types it needs here come with the host work. This keeps the namespace in existence meanwhile.
	internal static class HtmlNamespace
	{
	}
}
