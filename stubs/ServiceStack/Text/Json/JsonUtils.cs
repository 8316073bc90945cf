// Stands in for ServiceStack v3 (not served): ServiceStack.Text.Json, written from the callers.
namespace ServiceStack.Text.Json
{
	/// <summary>Helpers for raw JSON text.</summary>
	public static class JsonUtils
	{
		/// <summary>True when the text is a JSON object ("{...}").</summary>
		public static bool IsJsObject(string value)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			var trimmed = value.Trim();
			return trimmed.Length > 1 && trimmed[0] == '{' && trimmed[trimmed.Length - 1] == '}';
		}
	}
}
