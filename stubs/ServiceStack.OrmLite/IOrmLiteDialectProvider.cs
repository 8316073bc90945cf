// Stands in for ServiceStack.OrmLite v3 (not served): the dialect provider contract.
using System;
using System.Data;

namespace ServiceStack.OrmLite
{
	/// <summary>Writes the SQL of one database dialect and opens its connections.</summary>
	public interface IOrmLiteDialectProvider
	{
		IDbConnection CreateConnection(string connectionString);
		SqlExpressionVisitor<T> ExpressionVisitor<T>();
		string GetQuotedName(string name);
		string GetQuotedTableName(ModelDefinition modelDef);
		string GetQuotedColumnName(string columnName);
		string GetQuotedValue(object value, Type fieldType);
		string ToSelectStatement(Type tableType, string sqlFilter);
		string ToCountStatement(Type tableType, string sqlFilter);
		string ToUpdateRowStatement(object objWithProperties);
		string ToInsertRowStatement(object objWithProperties);
		/// <summary>Value as Npgsql takes it in a parameter (enums as numbers, chars as text).</summary>
		object ToDbValue(object value);
	}

	/// <summary>The dialect that the code names: SQL Server, played here by PostgreSQL (see SqlServerOrmLiteDialectProvider).</summary>
	public static class SqlServerDialect
	{
		public static IOrmLiteDialectProvider Provider
		{
			get { return SqlServer.SqlServerOrmLiteDialectProvider.Instance; }
		}
	}
}
