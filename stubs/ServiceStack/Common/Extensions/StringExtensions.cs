// Stands in for ServiceStack v3 (not served): ServiceStack.Common.Extensions, written from the callers.
namespace ServiceStack.Common.Extensions
{
	/// <summary>String helpers (called as StringExtensions.X through an alias; not extension methods, so they never clash with ServiceStack.Common's).</summary>
	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(string value)
		{
			return string.IsNullOrEmpty(value);
		}
	}
}
