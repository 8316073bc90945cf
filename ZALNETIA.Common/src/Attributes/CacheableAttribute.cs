/*
 * Attribute for classes that stores an entity name string, given at construction and read back
 * through EntityName.
 */
using System;

namespace ZALNETIA.Common.Attributes
{
	[AttributeUsage(AttributeTargets.Class)]
	public class CacheableAttribute : Attribute
	{
		public string EntityName { get; }

		public CacheableAttribute(string entityName)
		{
			EntityName = entityName;
		}
	}
}
