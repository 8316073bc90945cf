// Stands in for ServiceStack v3 (not served): ServiceStack.Text CsvWriter as the fork extended it, written from the callers.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace ServiceStack.Text
{
	/// <summary>
	/// CSV export of T records over a chosen list of fields: SetPropertyGetters names the fields
	/// (property name → caption, field type) in column order; the header row holds the captions.
	/// Dates are shifted by the user's offset (hours) and written in the user's date format.
	/// </summary>
	public static class CsvWriter<T>
	{
		private const string RowSeparator = "\r\n";

		private static readonly Dictionary<string, string> DateFormats = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{"mmm dd, yyyy","MMM dd, yyyy"},
			{"mm/dd/yyyy","MM/dd/yyyy"},
			{"mm-dd-yyyy","MM-dd-yyyy"},
			{"yyyy-mm-dd","yyyy-MM-dd"},
			{"dd mmm yyyy","dd MMM yyyy"},
			{"dd/mm/yyyy","dd/MM/yyyy"},
			{"dd-mm-yyyy","dd-MM-yyyy"},
			{"ddd mm/dd/yyyy","ddd MM/dd/yyyy"},
			{"ddd mm-dd-yyyy","ddd MM-dd-yyyy"},
			{"ddd dd/mm/yyyy","ddd dd/MM/yyyy"},
			{"ddd dd-mm-yyyy","ddd dd-MM-yyyy"}
		};

		private static List<KeyValuePair<string, Tuple<string, string>>> fields = new List<KeyValuePair<string, Tuple<string, string>>>();

		/// <summary>Fields to write, in column order: property name → (caption, field type).</summary>
		public static void SetPropertyGetters(Dictionary<string, Tuple<string, string>> propertyGetters)
		{
			fields = propertyGetters == null
				? new List<KeyValuePair<string, Tuple<string, string>>>()
				: propertyGetters.ToList();
		}

		public static void Write(TextWriter writer, IEnumerable<T> records, string dateFormat, double tzOffset)
		{
			var columns = fields;
			WriteRow(writer, columns.Select(f => f.Value == null ? f.Key : f.Value.Item1));
			if (records == null)
				return;

			foreach (var record in records)
				WriteRow(writer, columns.Select(f => FormatField(record, f, dateFormat, tzOffset)));
		}

		/// <summary>
		/// Tests with their steps: the test's fields and then the step columns. The first step row of a
		/// test carries the test's values; its other step rows leave the test columns empty.
		/// </summary>
		public static void WriteTestEntity(TextWriter writer, IEnumerable<T> tests, List<string> stepHeaders, List<List<List<string>>> testStepsValues, string dateFormat, double tzOffset)
		{
			var columns = fields;
			var headers = columns.Select(f => f.Value == null ? f.Key : f.Value.Item1).ToList();
			if (stepHeaders != null)
				headers.AddRange(stepHeaders);
			WriteRow(writer, headers);
			if (tests == null)
				return;

			var index = 0;
			foreach (var test in tests)
			{
				var testValues = columns.Select(f => FormatField(test, f, dateFormat, tzOffset)).ToList();
				var steps = testStepsValues != null && index < testStepsValues.Count ? testStepsValues[index] : null;
				if (steps == null || steps.Count == 0)
				{
					WriteRow(writer, testValues);
				}
				else
				{
					for (var i = 0; i < steps.Count; i++)
					{
						var row = i == 0 ? new List<string>(testValues) : Enumerable.Repeat(string.Empty, testValues.Count).ToList();
						if (steps[i] != null)
							row.AddRange(steps[i]);
						WriteRow(writer, row);
					}
				}
				index++;
			}
		}

		private static string FormatField(T record, KeyValuePair<string, Tuple<string, string>> field, string dateFormat, double tzOffset)
		{
			if (record == null)
				return string.Empty;

			var property = record.GetType().GetProperty(field.Key, BindingFlags.Public | BindingFlags.Instance)
				?? record.GetType().GetProperty(field.Key, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
			if (property == null || property.GetIndexParameters().Length > 0)
				return string.Empty;

			var fieldType = field.Value == null ? null : field.Value.Item2;
			return FormatValue(property.GetValue(record, null), fieldType, dateFormat, tzOffset);
		}

		private static string FormatValue(object value, string fieldType, string dateFormat, double tzOffset)
		{
			if (value == null)
				return string.Empty;

			if (value is DateTime)
				return FormatDate((DateTime)value, fieldType, dateFormat, tzOffset);

			if (value is bool)
				return (bool)value ? "Y" : "N";

			if (value is string)
				return (string)value;

			if (value is IEnumerable)
				return string.Join(", ", ((IEnumerable)value).Cast<object>().Select(v => FormatValue(v, fieldType, dateFormat, tzOffset)));

			var formattable = value as IFormattable;
			return formattable != null ? formattable.ToString(null, CultureInfo.InvariantCulture) : value.ToString();
		}

		private static string FormatDate(DateTime value, string fieldType, string dateFormat, double tzOffset)
		{
			if (value == DateTime.MinValue || value == DateTime.MaxValue)
				return string.Empty;

			string format;
			if (string.IsNullOrWhiteSpace(dateFormat) || !DateFormats.TryGetValue(dateFormat, out format))
				format = "MM/dd/yyyy";

			// Date-only fields are calendar dates: no time and no shift to the user's zone.
			if (string.Equals(fieldType, "Date", StringComparison.OrdinalIgnoreCase))
				return value.ToString(format, CultureInfo.InvariantCulture);

			var shifted = value.AddHours((int)tzOffset).AddMinutes((tzOffset - (int)tzOffset) * 60);
			return shifted.ToString(format + " hh:mm tt", CultureInfo.InvariantCulture);
		}

		private static void WriteRow(TextWriter writer, IEnumerable<string> values)
		{
			var first = true;
			foreach (var value in values)
			{
				if (!first)
					writer.Write(',');
				first = false;
				writer.Write(Escape(value));
			}
			writer.Write(RowSeparator);
		}

		private static string Escape(string value)
		{
			if (string.IsNullOrEmpty(value))
				return string.Empty;
			if (value.IndexOfAny(new[] { ',', '"', '\r', '\n' }) < 0)
				return value;
			return "\"" + value.Replace("\"", "\"\"") + "\"";
		}
	}
}
