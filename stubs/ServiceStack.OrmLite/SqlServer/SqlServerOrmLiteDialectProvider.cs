// Stands in for ServiceStack.OrmLite.SqlServer v3 (not served). SQL Server cannot be had here, so this dialect writes
// PostgreSQL SQL and opens Npgsql connections (through OrmLiteDbConnection, which also rewrites the code's own T-SQL).
//
// Names: PostgreSQL folds unquoted names to lower case, and the code's own SQL strings name tables and columns unquoted
// (`FROM Persons p where pp.EntityCode = ...`). So every generated name is quoted in lower case ("dbo"."tests"."testid"):
// generated SQL, the code's raw SQL and db/ scripts written with plain (unquoted) PascalCase names all meet the same
// objects. Readers map columns to properties case-insensitively.
using System;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text;

namespace ServiceStack.OrmLite.SqlServer
{
	public class SqlServerOrmLiteDialectProvider : IOrmLiteDialectProvider
	{
		public static readonly SqlServerOrmLiteDialectProvider Instance = new SqlServerOrmLiteDialectProvider();

		public IDbConnection CreateConnection(string connectionString)
		{
			return new OrmLiteDbConnection(PostgreSqlConnectionString.FromSqlServer(connectionString), this);
		}

		public SqlExpressionVisitor<T> ExpressionVisitor<T>()
		{
			return new SqlExpressionVisitor<T>(this);
		}

		public string GetQuotedName(string name)
		{
			return "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"";
		}

		public string GetQuotedTableName(ModelDefinition modelDef)
		{
			return string.IsNullOrEmpty(modelDef.Schema)
				? GetQuotedName(modelDef.ModelName)
				: GetQuotedName(modelDef.Schema) + "." + GetQuotedName(modelDef.ModelName);
		}

		public string GetQuotedColumnName(string columnName)
		{
			return GetQuotedName(columnName);
		}

		public string GetQuotedValue(object value, Type fieldType)
		{
			if (value == null || value is DBNull)
				return "NULL";
			if (value is string || value is char || value is Guid)
				return "'" + value.ToString().Replace("'", "''") + "'";
			if (value is bool b)
				return b ? "true" : "false";
			if (value is Enum)
				return Convert.ToInt64(value, CultureInfo.InvariantCulture).ToString(CultureInfo.InvariantCulture);
			if (value is DateTime dt)
				return "'" + dt.ToString("yyyy-MM-dd HH:mm:ss.fff", CultureInfo.InvariantCulture) + "'";
			if (value is DateTimeOffset dto)
				return "'" + dto.ToString("yyyy-MM-dd HH:mm:ss.fffzzz", CultureInfo.InvariantCulture) + "'";
			if (value is TimeSpan ts)
				return "'" + ts.ToString("c", CultureInfo.InvariantCulture) + "'";
			if (value is byte[] bytes)
				return "'\\x" + string.Concat(bytes.Select(x => x.ToString("x2"))) + "'::bytea";
			if (value is float || value is double || value is decimal)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			if (value is IConvertible && value.GetType().IsPrimitive)
				return Convert.ToString(value, CultureInfo.InvariantCulture);
			return "'" + value.ToString().Replace("'", "''") + "'";
		}

		public object ToDbValue(object value)
		{
			if (value == null)
				return DBNull.Value;
			if (value is Enum)
				return Convert.ToInt32(value, CultureInfo.InvariantCulture);
			if (value is char c)
				return c.ToString();
			if (value is uint || value is ushort || value is sbyte)
				return Convert.ToInt64(value, CultureInfo.InvariantCulture);
			if (value is ulong ul)
				return (decimal)ul;
			return value;
		}

		public string ToSelectStatement(Type tableType, string sqlFilter)
		{
			var def = ModelDefinition.For(tableType);
			var sql = "SELECT " + GetColumnList(def) + " FROM " + GetQuotedTableName(def);
			return string.IsNullOrEmpty(sqlFilter) ? sql : sql + " WHERE " + sqlFilter;
		}

		public string ToCountStatement(Type tableType, string sqlFilter)
		{
			var sql = "SELECT COUNT(*) FROM " + GetQuotedTableName(ModelDefinition.For(tableType));
			return string.IsNullOrEmpty(sqlFilter) ? sql : sql + " WHERE " + sqlFilter;
		}

		public string GetColumnList(ModelDefinition def)
		{
			return string.Join(", ", def.FieldDefinitions.Select(f => GetQuotedColumnName(f.FieldName)));
		}

		/// <summary>UPDATE of every written column, values inlined, keyed by the primary key.</summary>
		public string ToUpdateRowStatement(object objWithProperties)
		{
			var def = ModelDefinition.For(objWithProperties.GetType());
			var sets = def.FieldDefinitions.Where(f => f != def.PrimaryKey && !f.IsComputed && !f.AutoIncrement)
				.Select(f => GetQuotedColumnName(f.FieldName) + "=" + GetQuotedValue(f.GetValue(objWithProperties), f.FieldType));
			return "UPDATE " + GetQuotedTableName(def) + " SET " + string.Join(", ", sets)
				+ " WHERE " + GetQuotedColumnName(def.PrimaryKey.FieldName) + "=" + GetQuotedValue(def.PrimaryKey.GetValue(objWithProperties), def.PrimaryKey.FieldType);
		}

		/// <summary>INSERT of every written column (not [AutoIncrement], not [Compute]), values inlined.</summary>
		public string ToInsertRowStatement(object objWithProperties)
		{
			var def = ModelDefinition.For(objWithProperties.GetType());
			var fields = def.FieldDefinitions.Where(f => !f.IsComputed && !f.AutoIncrement).ToList();
			return "INSERT INTO " + GetQuotedTableName(def) + " (" + string.Join(", ", fields.Select(f => GetQuotedColumnName(f.FieldName)))
				+ ") VALUES (" + string.Join(", ", fields.Select(f => GetQuotedValue(f.GetValue(objWithProperties), f.FieldType))) + ")";
		}

		/// <summary>Comma list of quoted literals for IN (...); null when the list is empty.</summary>
		public string GetQuotedValues(IEnumerable values)
		{
			var items = values.Cast<object>().Select(v => GetQuotedValue(v, v?.GetType())).ToList();
			return items.Count == 0 ? null : string.Join(", ", items);
		}
	}
}
