// Stands in for ServiceStack v3 (not served): ServiceStack.ServiceHost, written from the callers.
using System;

namespace ServiceStack.ServiceHost
{
	/// <summary>Describes a request DTO for the API metadata (Swagger).</summary>
	[AttributeUsage(AttributeTargets.Class, Inherited = true)]
	public class ApiAttribute : Attribute
	{
		public ApiAttribute()
		{
		}

		public ApiAttribute(string description)
		{
			Description = description;
		}

		public string Description { get; set; }
	}

	/// <summary>Describes one parameter of a request DTO for the API metadata (Swagger).</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
	public class ApiMemberAttribute : Attribute
	{
		/// <summary>Parameter name as sent.</summary>
		public string Name { get; set; }

		public string Description { get; set; }

		/// <summary>"path", "query", "body", "header" or "form".</summary>
		public string ParameterType { get; set; }

		public string DataType { get; set; }

		public bool IsRequired { get; set; }

		/// <summary>Verb the parameter applies to; null for all.</summary>
		public string Verb { get; set; }

		public bool AllowMultiple { get; set; }

		public override object TypeId
		{
			get { return this; }
		}
	}

	/// <summary>Values that a parameter accepts, taken from an enum type.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field, AllowMultiple = true, Inherited = true)]
	public class ApiAllowableValuesAttribute : Attribute
	{
		public ApiAllowableValuesAttribute(string name, Type enumType)
		{
			Name = name;
			Type = "LIST";
			if (enumType != null && enumType.IsEnum)
				Values = Enum.GetNames(enumType);
		}

		public string Name { get; set; }

		public string Type { get; set; }

		public string[] Values { get; set; }
	}
}
