/*
 * Marker attribute with no members, allowed on properties only.
 */
using System;

namespace zenriVia.Application
{
	[AttributeUsage(AttributeTargets.Property)]
	public class EncodingFieldAttribute : Attribute
	{
		// Methods
		public EncodingFieldAttribute()
		{
		}
	}
}
