// Stands in for ServiceStack v3 (not served): ServiceStack.Razor.Managers, written from the callers.
namespace ServiceStack.Razor.Managers
{
	// Imported by the code; the types it needs here come with the host work. This keeps the namespace in existence meanwhile.
	internal static class RazorManagersNamespace
	{
	}
}
