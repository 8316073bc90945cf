// Stands in for ServiceStack v3 (not served): ServiceStack.Configuration, written from the callers.
using System;
using System.ComponentModel;
using System.Configuration;
using System.Globalization;
using ServiceStack.Text;

namespace ServiceStack.Configuration
{
	/// <summary>Typed reads of the application's appSettings.</summary>
	public class AppSettings
	{
		/// <summary>The raw setting text; null when absent.</summary>
		public string GetString(string name)
		{
			return ConfigurationManager.AppSettings[name];
		}

		/// <summary>The setting read as a T; defaultValue when absent or empty.</summary>
		public T Get<T>(string name, T defaultValue)
		{
			var text = GetString(name);
			if (string.IsNullOrEmpty(text))
				return defaultValue;

			var type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
			if (type == typeof(string))
				return (T)(object)text;
			if (type.IsEnum)
				return (T)Enum.Parse(type, text, true);

			var converter = TypeDescriptor.GetConverter(type);
			if (converter != null && converter.CanConvertFrom(typeof(string)))
				return (T)converter.ConvertFromString(null, CultureInfo.InvariantCulture, text);

			return TypeSerializer.DeserializeFromString<T>(text);
		}
	}
}
