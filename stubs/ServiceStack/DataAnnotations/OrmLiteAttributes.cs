// Stands in for ServiceStack v3 (not served): ServiceStack.DataAnnotations, written from the callers.
using System;

namespace ServiceStack.DataAnnotations
{
	/// <summary>Table or column name used in SQL instead of the class or property name.</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Property | AttributeTargets.Field)]
	public class AliasAttribute : Attribute
	{
		public string Name { get; set; }

		public AliasAttribute(string name)
		{
			Name = name;
		}
	}

	/// <summary>Database schema of the table (e.g. "dbo").</summary>
	[AttributeUsage(AttributeTargets.Class | AttributeTargets.Struct)]
	public class SchemaAttribute : Attribute
	{
		public string Name { get; set; }

		public SchemaAttribute(string name)
		{
			Name = name;
		}
	}

	/// <summary>Marks the primary key column.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class PrimaryKeyAttribute : Attribute
	{
	}

	/// <summary>Identity column: left out of INSERT statements.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class AutoIncrementAttribute : Attribute
	{
	}

	/// <summary>Computed column: read, never written.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class ComputeAttribute : Attribute
	{
		public string Expression { get; set; }

		public ComputeAttribute()
		{
		}

		public ComputeAttribute(string expression)
		{
			Expression = expression;
		}
	}

	/// <summary>Property that is not a column.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
	public class IgnoreAttribute : Attribute
	{
	}

	/// <summary>Column that carries an index.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Class)]
	public class IndexAttribute : Attribute
	{
		public bool Unique { get; set; }

		public IndexAttribute()
		{
		}

		public IndexAttribute(bool unique)
		{
			Unique = unique;
		}
	}

	/// <summary>Maximum length of a string column.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class StringLengthAttribute : Attribute
	{
		public const int MaxText = int.MaxValue;
		public const int Max = int.MaxValue;

		public int MaximumLength { get; set; }

		public StringLengthAttribute(int maximumLength)
		{
			MaximumLength = maximumLength;
		}
	}

	/// <summary>Foreign key to the table of another model type.</summary>
	[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
	public class ForeignKeyAttribute : Attribute
	{
		public Type Type { get; set; }
		public string OnDelete { get; set; }
		public string OnUpdate { get; set; }
		public string ForeignKeyName { get; set; }

		public ForeignKeyAttribute(Type type)
		{
			Type = type;
		}
	}
}
