// Stands in for ServiceStack v3 (not served): ServiceStack.Common, written from the callers.
using System;

namespace ServiceStack.Common
{
	/// <summary>Flag enum helpers.</summary>
	public static class EnumExtensions
	{
		/// <summary>The flags without the given ones, e.g. Feature.All.Remove(Feature.Csv).</summary>
		public static T Remove<T>(this T flags, T remove) where T : struct, Enum
		{
			var value = Convert.ToInt64(flags) & ~Convert.ToInt64(remove);
			return (T)Enum.ToObject(typeof(T), value);
		}
	}
}
