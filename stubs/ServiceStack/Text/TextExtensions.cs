// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
namespace ServiceStack.Text
{
	/// <summary>ToJson / SerializeToString / FromJson / FromJsv shortcuts.</summary>
	public static class TextExtensions
	{
		public static string ToJson<T>(this T obj)
		{
			return JsonSerializer.SerializeToString(obj);
		}

		/// <summary>JSON text of the value (same as JsonSerializer.SerializeToString).</summary>
		public static string SerializeToString<T>(this T value)
		{
			return JsonSerializer.SerializeToString(value);
		}

		public static T FromJson<T>(this string json)
		{
			return JsonSerializer.DeserializeFromString<T>(json);
		}

		public static T FromJsv<T>(this string jsv)
		{
			return TypeSerializer.DeserializeFromString<T>(jsv);
		}
	}
}
