using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using ADODB;
using Microsoft.Win32;
using Npgsql;
using ServiceStack.OrmLite;

namespace lormeTro
{
	/// <summary>The product's database as the classic objects reach it: the connection string of the AppCode's registry
	/// key (HKLM\SOFTWARE\Pragmatic Software\&lt;AppCode&gt;, else ...\Server Information), T-SQL as the product writes it,
	/// results as recordsets.</summary>
	internal static class Db
	{
		private const string RegAppPath = @"HKEY_LOCAL_MACHINE\SOFTWARE\Pragmatic Software\";
		private const string ConnectionKey = "WebServer-SQL Server Connection String";

		private static readonly ConcurrentDictionary<string, Dictionary<string, Column>> Tables = new ConcurrentDictionary<string, Dictionary<string, Column>>();

		public class Column
		{
			public string Name;
			public string Type;
			public bool Nullable;
			public bool HasDefault;
		}

		public static string Setting(string appCode, string key)
		{
			var value = Registry.GetValue(RegAppPath + appCode, key, null) ?? Registry.GetValue(RegAppPath + "Server Information", key, null);
			return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
		}

		public static string ConnectionString(string appCode)
		{
			var connectionString = Setting(appCode ?? "", ConnectionKey);
			if (string.IsNullOrEmpty(connectionString))
				throw new InvalidOperationException("No database connection string for application " + appCode);
			return connectionString;
		}

		/// <summary>The connection of the AppCode, or of the given SQL Server connection string ("Data Source=...").</summary>
		public static NpgsqlConnection Open(string appCode)
		{
			var connectionString = appCode != null && appCode.Contains("=") ? appCode : ConnectionString(appCode);
			var connection = new NpgsqlConnection(PostgreSqlConnectionString.FromSqlServer(connectionString));
			connection.Open();
			return connection;
		}

		/// <summary>T-SQL of the product in PostgreSQL's form; a quoted alias ('count') becomes a name.</summary>
		public static string Sql(string tsql)
		{
			return TSqlTranslator.Translate(Regex.Replace(tsql, @"\bas\s+'(\w+)'", "as $1", RegexOptions.IgnoreCase));
		}

		private static NpgsqlCommand Command(NpgsqlConnection connection, string sql, object[] args)
		{
			var command = new NpgsqlCommand(sql, connection);
			for (int i = 0; i < args.Length; i++)
				command.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
			return command;
		}

		/// <summary>Runs a query (its values as @p0, @p1 ...) and hands its rows back as a recordset.</summary>
		public static Recordset Query(string appCode, string sql, params object[] args)
		{
			return Query(appCode, LockTypeEnum.adLockReadOnly, sql, args);
		}

		public static Recordset Query(string appCode, LockTypeEnum lockType, string sql, params object[] args)
		{
			using (var connection = Open(appCode))
			using (var command = Command(connection, sql, args))
			using (var reader = command.ExecuteReader())
			{
				var names = Enumerable.Range(0, reader.FieldCount).Select(i => FieldNames.Spelled(reader.GetName(i))).ToList();
				var rows = new List<object[]>();
				while (reader.Read())
				{
					var values = new object[reader.FieldCount];
					reader.GetValues(values);
					rows.Add(values.Select(Plain).ToArray());
				}
				return new Recordset(names, rows, lockType);
			}
		}

		/// <summary>Values as the product's code reads them: counts (bigint) as Integer where they fit.</summary>
		private static object Plain(object value)
		{
			if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue)
				return (int)(long)value;
			return value;
		}

		public static object Scalar(string appCode, string sql, params object[] args)
		{
			using (var connection = Open(appCode))
			using (var command = Command(connection, sql, args))
				return Plain(command.ExecuteScalar());
		}

		public static int Execute(string appCode, string sql, params object[] args)
		{
			using (var connection = Open(appCode))
			using (var command = Command(connection, sql, args))
				return command.ExecuteNonQuery();
		}

		/// <summary>The columns of a table of schema dbo, by lower-case name.</summary>
		public static Dictionary<string, Column> Columns(string appCode, string table)
		{
			return Tables.GetOrAdd(table, t =>
			{
				var rs = Query(appCode, "SELECT column_name, data_type, is_nullable, column_default, is_identity FROM information_schema.columns " +
					"WHERE table_schema = 'dbo' AND table_name = @p0 ORDER BY ordinal_position", t);
				var columns = new Dictionary<string, Column>();
				while (!rs.EOF)
				{
					columns[(string)rs[0].Value] = new Column
					{
						Name = (string)rs[0].Value,
						Type = (string)rs[1].Value,
						Nullable = (string)rs[2].Value == "YES",
						HasDefault = rs[3].Value != DBNull.Value || (string)rs[4].Value == "YES"
					};
					rs.MoveNext();
				}
				return columns;
			});
		}

		/// <summary>A value in the type of its column; a NOT NULL column without a default takes its type's empty value
		/// (0, '', the product's empty date 1900-01-01) as the product's tables expect.</summary>
		public static object Typed(Column column, object value)
		{
			if (value == DBNull.Value)
				value = null;
			if (value is string && ((string)value).Length == 0 && column.Type != "text" && !column.Type.StartsWith("character"))
				value = null;
			if (value == null)
			{
				if (column.Nullable || column.HasDefault)
					return null;
				switch (column.Type)
				{
					case "integer": case "smallint": case "bigint": case "numeric": case "double precision": case "real":
						value = 0;
						break;
					case "timestamp without time zone": case "date":
						value = new DateTime(1900, 1, 1);
						break;
					case "boolean":
						value = false;
						break;
					case "uuid":
						value = Guid.NewGuid();
						break;
					default:
						value = "";
						break;
				}
			}
			switch (column.Type)
			{
				case "integer": return Convert.ToInt32(value, CultureInfo.InvariantCulture);
				case "smallint": return Convert.ToInt16(value, CultureInfo.InvariantCulture);
				case "bigint": return Convert.ToInt64(value, CultureInfo.InvariantCulture);
				case "numeric": return Convert.ToDecimal(value, CultureInfo.InvariantCulture);
				case "double precision": return Convert.ToDouble(value, CultureInfo.InvariantCulture);
				case "real": return Convert.ToSingle(value, CultureInfo.InvariantCulture);
				case "boolean": return value is string ? (object)((string)value == "Y" || ((string)value).Equals("true", StringComparison.OrdinalIgnoreCase)) : Convert.ToBoolean(value);
				case "timestamp without time zone": case "date": return Convert.ToDateTime(value, CultureInfo.InvariantCulture);
				case "bytea": return value;
				case "uuid": return value is Guid ? value : Guid.Parse(Convert.ToString(value, CultureInfo.InvariantCulture));
				default: return value is bool ? ((bool)value ? "Y" : "N") : Convert.ToString(value, CultureInfo.InvariantCulture);
			}
		}

		/// <summary>Adds a row (values by column name; names that are not columns are left out) and returns its key (0 for a key
		/// that is not a number, as the uuid of audits, whose callers read none).</summary>
		public static int Insert(string appCode, string table, string key, IDictionary<string, object> values)
		{
			var columns = Columns(appCode, table);
			var names = new List<string>();
			var args = new List<object>();
			foreach (var column in columns.Values)
			{
				if (column.Name == key)
					continue;
				object value = null;
				foreach (var pair in values)
				{
					if (string.Equals(pair.Key, column.Name, StringComparison.OrdinalIgnoreCase))
						value = pair.Value;
				}
				if (value == null && column.HasDefault)
					continue;
				names.Add(column.Name);
				args.Add(Typed(column, value));
			}
			var sql = string.Format("INSERT INTO dbo.{0} ({1}) VALUES ({2}) RETURNING {3}", table, string.Join(", ", names),
				string.Join(", ", names.Select((n, i) => "@p" + i)), key);
			var id = Scalar(appCode, sql, args.ToArray());
			return id is Guid ? 0 : Convert.ToInt32(id);
		}

		/// <summary>Sets the given columns of the row of the key (names that are not columns are left out).</summary>
		public static int Update(string appCode, string table, string key, int id, IDictionary<string, object> values)
		{
			var columns = Columns(appCode, table);
			var sets = new List<string>();
			var args = new List<object> { id };
			foreach (var pair in values)
			{
				Column column;
				if (!columns.TryGetValue(pair.Key.ToLowerInvariant(), out column) || column.Name == key)
					continue;
				args.Add(Typed(column, pair.Value));
				sets.Add(column.Name + " = @p" + (args.Count - 1));
			}
			if (sets.Count == 0)
				return 0;
			return Execute(appCode, string.Format("UPDATE dbo.{0} SET {1} WHERE {2} = @p0", table, string.Join(", ", sets), key), args.ToArray());
		}
	}

	/// <summary>The session dictionary that the product's code hands to every call (AppCode, DeptId, ProjId, UserId ...).</summary>
	internal static class SessionValues
	{
		public static object Get(object session, string key)
		{
			var dictionary = session as Scripting.Dictionary;
			return dictionary == null ? null : dictionary[key];
		}

		public static string AppCode(object session)
		{
			return Convert.ToString(Get(session, "AppCode"), CultureInfo.InvariantCulture);
		}

		public static int Int(object session, string key)
		{
			var value = Get(session, key);
			return value == null || value == DBNull.Value || "".Equals(value) ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
		}
	}
}
