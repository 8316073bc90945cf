// Stands in for ServiceStack v3 (not served): ServiceStack.Common, written from the callers.
namespace ServiceStack.Common
{
	/// <summary>String helpers.</summary>
	public static class StringExtensions
	{
		public static bool IsNullOrEmpty(this string value)
		{
			return string.IsNullOrEmpty(value);
		}

		/// <summary>The path with one trailing '/'.</summary>
		public static string WithTrailingSlash(this string path)
		{
			if (string.IsNullOrEmpty(path))
				return "/";
			return path[path.Length - 1] == '/' ? path : path + "/";
		}
	}
}
