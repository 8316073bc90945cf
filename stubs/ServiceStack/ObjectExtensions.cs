// Stands in for ServiceStack v3 (not served): root namespace ServiceStack, written from the callers.
using System;

namespace ServiceStack
{
	/// <summary>Fluent helpers on any object.</summary>
	public static class ObjectExtensions
	{
		/// <summary>Runs fn on the object (when it is not null) and returns the object.</summary>
		public static T Apply<T>(this T obj, Action<T> fn)
		{
			if (obj != null && fn != null)
				fn(obj);
			return obj;
		}
	}
}
