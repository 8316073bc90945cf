// Stands in for ServiceStack v3's validation glue (not served by any registry): ServiceStack.ServiceInterface.Validation, written from the callers.
using System.Linq;
using System.Reflection;
using Funq;
using ServiceStack.FluentValidation;

namespace ServiceStack.ServiceInterface.Validation
{
	/// <summary>Registers the validators of assemblies in the host's container.</summary>
	public static class ValidationExtensions
	{
		/// <summary>
		/// Every concrete IValidator&lt;T&gt; in the assemblies is registered as IValidator&lt;T&gt;, autowired,
		/// a fresh instance per resolve (validators keep rule state). Open generic bases are skipped.
		/// </summary>
		public static void RegisterValidators(this Container container, params Assembly[] assemblies)
		{
			foreach (var assembly in assemblies)
			{
				foreach (var type in assembly.GetTypes())
				{
					if (type.IsAbstract || type.IsInterface || type.ContainsGenericParameters)
						continue;

					foreach (var service in type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IValidator<>)))
						container.RegisterAutoWiredType(type, service, ReuseScope.None);
				}
			}
		}
	}
}
