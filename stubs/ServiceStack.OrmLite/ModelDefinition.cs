// Stands in for ServiceStack.OrmLite v3 (not served): the model definition read from the DataAnnotations attributes.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using ServiceStack.DataAnnotations;

namespace ServiceStack.OrmLite
{
	/// <summary>One column of a model: a public read/write property that carries no [Ignore].</summary>
	public class FieldDefinition
	{
		public string Name { get; set; }
		public string Alias { get; set; }
		public Type FieldType { get; set; }
		public PropertyInfo PropertyInfo { get; set; }
		public bool IsPrimaryKey { get; set; }
		public bool AutoIncrement { get; set; }
		public bool IsComputed { get; set; }

		/// <summary>Column name in the database: [Alias] or the property name.</summary>
		public string FieldName
		{
			get { return Alias ?? Name; }
		}

		public object GetValue(object obj)
		{
			return PropertyInfo.GetValue(obj, null);
		}

		public void SetValue(object obj, object dbValue)
		{
			PropertyInfo.SetValue(obj, Converters.OrmLiteConverter.ToPropertyValue(dbValue, FieldType), null);
		}
	}

	/// <summary>Table of a model: [Alias] or the class name, in [Schema] when one is given.</summary>
	public class ModelDefinition
	{
		private static readonly ConcurrentDictionary<Type, ModelDefinition> Cache = new ConcurrentDictionary<Type, ModelDefinition>();

		public Type ModelType { get; private set; }
		public string Name { get; private set; }
		public string Alias { get; private set; }
		public string Schema { get; private set; }
		public List<FieldDefinition> FieldDefinitions { get; private set; }
		public FieldDefinition PrimaryKey { get; private set; }

		public string ModelName
		{
			get { return Alias ?? Name; }
		}

		/// <summary>Column with this property name or column name (case-insensitive), or null.</summary>
		public FieldDefinition GetFieldDefinition(string name)
		{
			return FieldDefinitions.FirstOrDefault(f => f.Name == name)
				?? FieldDefinitions.FirstOrDefault(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase))
				?? FieldDefinitions.FirstOrDefault(f => string.Equals(f.FieldName, name, StringComparison.OrdinalIgnoreCase));
		}

		public static ModelDefinition For<T>()
		{
			return For(typeof(T));
		}

		public static ModelDefinition For(Type type)
		{
			return Cache.GetOrAdd(type, Build);
		}

		private static T Attr<T>(MemberInfo m) where T : Attribute
		{
			return (T)m.GetCustomAttributes(typeof(T), true).FirstOrDefault();
		}

		private static ModelDefinition Build(Type type)
		{
			var def = new ModelDefinition
			{
				ModelType = type,
				Name = type.Name,
				Alias = Attr<AliasAttribute>(type)?.Name,
				Schema = Attr<SchemaAttribute>(type)?.Name,
				FieldDefinitions = new List<FieldDefinition>()
			};
			foreach (var pi in type.GetProperties(BindingFlags.Public | BindingFlags.Instance))
			{
				if (!pi.CanRead || !pi.CanWrite || pi.GetIndexParameters().Length > 0 || Attr<IgnoreAttribute>(pi) != null)
					continue;
				// A derived class that hides a property with `new` lists both; the most derived one wins.
				if (def.FieldDefinitions.Any(f => f.Name == pi.Name))
					continue;
				def.FieldDefinitions.Add(new FieldDefinition
				{
					Name = pi.Name,
					Alias = Attr<AliasAttribute>(pi)?.Name,
					FieldType = pi.PropertyType,
					PropertyInfo = pi,
					IsPrimaryKey = Attr<PrimaryKeyAttribute>(pi) != null,
					AutoIncrement = Attr<AutoIncrementAttribute>(pi) != null,
					IsComputed = Attr<ComputeAttribute>(pi) != null
				});
			}
			// As in OrmLite: [PrimaryKey], else the property named Id, else the first column.
			def.PrimaryKey = def.FieldDefinitions.FirstOrDefault(f => f.IsPrimaryKey)
				?? def.FieldDefinitions.FirstOrDefault(f => f.Name == "Id")
				?? def.FieldDefinitions.FirstOrDefault();
			return def;
		}
	}
}
