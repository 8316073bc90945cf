// Stands in for ServiceStack.OrmLite v3 (not served): conversion of database values to model property types.
using System;
using System.Globalization;

namespace ServiceStack.OrmLite.Converters
{
	/// <summary>Turns a value read from PostgreSQL into the CLR type of a model property.</summary>
	public static class OrmLiteConverter
	{
		public static object ToPropertyValue(object dbValue, Type propertyType)
		{
			var underlying = Nullable.GetUnderlyingType(propertyType);
			if (dbValue == null || dbValue is DBNull)
				return propertyType.IsValueType && underlying == null ? Activator.CreateInstance(propertyType) : null;
			var target = underlying ?? propertyType;
			if (target.IsInstanceOfType(dbValue))
				return dbValue;
			if (target == typeof(string))
			{
				if (dbValue is DateTime dt)
					return dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture);
				if (dbValue is bool b)
					return b ? "1" : "0";
				return Convert.ToString(dbValue, CultureInfo.InvariantCulture);
			}
			if (target.IsEnum)
				return dbValue is string s ? Enum.Parse(target, s, true) : Enum.ToObject(target, Convert.ToInt64(dbValue, CultureInfo.InvariantCulture));
			if (target == typeof(Guid))
				return dbValue is byte[] bytes ? new Guid(bytes) : Guid.Parse(dbValue.ToString());
			if (target == typeof(DateTimeOffset))
				return dbValue is DateTime d ? new DateTimeOffset(d) : DateTimeOffset.Parse(dbValue.ToString(), CultureInfo.InvariantCulture);
			if (target == typeof(DateTime) && dbValue is DateTimeOffset dto)
				return dto.DateTime;
			if (target == typeof(TimeSpan))
				return dbValue is string ts ? TimeSpan.Parse(ts, CultureInfo.InvariantCulture) : TimeSpan.FromTicks(Convert.ToInt64(dbValue, CultureInfo.InvariantCulture));
			if (target == typeof(bool) && dbValue is string sb)
				return sb == "1" || sb.Equals("true", StringComparison.OrdinalIgnoreCase) || sb.Equals("Y", StringComparison.OrdinalIgnoreCase);
			if (target == typeof(char) && dbValue is string sc)
				return sc.Length > 0 ? sc[0] : default(char);
			return Convert.ChangeType(dbValue, target, CultureInfo.InvariantCulture);
		}
	}
}
