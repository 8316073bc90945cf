// Stands in for ServiceStack v3 (not served): ServiceStack.Text, written from the callers.
using System;
using System.Linq;

namespace ServiceStack.Text
{
	/// <summary>Type helpers.</summary>
	public static class ReflectionExtensions
	{
		/// <summary>True when the type implements the interface (open generic interfaces included).</summary>
		public static bool HasInterface(this Type type, Type interfaceType)
		{
			if (type == null || interfaceType == null)
				return false;
			return type.GetInterfaces().Any(i => i == interfaceType || (interfaceType.IsGenericTypeDefinition && i.IsGenericType && i.GetGenericTypeDefinition() == interfaceType));
		}

		/// <summary>The type's first attribute of that kind (inherited ones included), or null.</summary>
		public static TAttr FirstAttribute<TAttr>(this Type type) where TAttr : Attribute
		{
			if (type == null)
				return null;
			return type.GetCustomAttributes(typeof(TAttr), true).OfType<TAttr>().FirstOrDefault();
		}

		/// <summary>All interfaces the type implements (inherited ones included).</summary>
		public static Type[] Interfaces(this Type type)
		{
			return type.GetInterfaces();
		}
	}
}
