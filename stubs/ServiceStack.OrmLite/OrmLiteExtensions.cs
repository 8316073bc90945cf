// Stands in for ServiceStack.OrmLite v3 (not served): the IDbConnection/IDbCommand/IDataReader extensions the code
// uses (OrmLiteReadExtensions, OrmLiteWriteExtensions, OrmLiteReadConnectionExtensions ...). Rows are written with
// parameters; values that the expression visitor inlines are quoted by the dialect.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ServiceStack.OrmLite.SqlServer;

namespace ServiceStack.OrmLite
{
	public static class OrmLiteExtensions
	{
		private static SqlServerOrmLiteDialectProvider Dialect(IDbConnection db)
		{
			return (db as OrmLiteDbConnection)?.DialectProvider as SqlServerOrmLiteDialectProvider ?? SqlServerOrmLiteDialectProvider.Instance;
		}

		private static IDbCommand Command(IDbConnection db, string sql)
		{
			var cmd = db.CreateCommand();
			cmd.CommandText = sql;
			if (OrmLiteConfig.TSTransaction != null && OrmLiteConfig.TSTransaction.Connection == db)
				cmd.Transaction = OrmLiteConfig.TSTransaction;
			if (!(db is OrmLiteDbConnection) && OrmLiteConfig.CommandTimeout > 0)
				cmd.CommandTimeout = OrmLiteConfig.CommandTimeout;
			return cmd;
		}

		private static void AddParam(IDbCommand cmd, string name, object value, Type type)
		{
			var p = cmd.CreateParameter();
			p.ParameterName = name;
			p.Value = Dialect(cmd.Connection).ToDbValue(value);
			var dbType = DbTypeOf(Nullable.GetUnderlyingType(type) ?? type);
			if (dbType.HasValue)
				p.DbType = dbType.Value;
			cmd.Parameters.Add(p);
		}

		private static DbType? DbTypeOf(Type t)
		{
			if (t == typeof(string) || t == typeof(char)) return DbType.String;
			if (t == typeof(int) || t.IsEnum) return DbType.Int32;
			if (t == typeof(long)) return DbType.Int64;
			if (t == typeof(short)) return DbType.Int16;
			if (t == typeof(byte)) return DbType.Int16;
			if (t == typeof(bool)) return DbType.Boolean;
			if (t == typeof(decimal)) return DbType.Decimal;
			if (t == typeof(double)) return DbType.Double;
			if (t == typeof(float)) return DbType.Single;
			if (t == typeof(DateTime)) return DbType.DateTime;
			if (t == typeof(DateTimeOffset)) return DbType.DateTimeOffset;
			if (t == typeof(Guid)) return DbType.Guid;
			if (t == typeof(byte[])) return DbType.Binary;
			return null;
		}

		// ---- SQL info ----

		/// <summary>SQL of the last command run on this connection.</summary>
		public static string GetLastSql(this IDbConnection db)
		{
			return (db as OrmLiteDbConnection)?.LastSql;
		}

		/// <summary>Key of the last row that Insert added with an [AutoIncrement] key on this connection (0 if none).</summary>
		public static long GetLastInsertId(this IDbConnection db)
		{
			return (db as OrmLiteDbConnection)?.LastInsertId ?? 0;
		}

		// ---- reads ----

		public static List<T> Select<T>(this IDbConnection db)
		{
			return db.Select(Dialect(db).ExpressionVisitor<T>());
		}

		public static List<T> Select<T>(this IDbConnection db, Expression<Func<T, bool>> predicate)
		{
			return db.Select(Dialect(db).ExpressionVisitor<T>().Where(predicate));
		}

		public static List<T> Select<T>(this IDbConnection db, SqlExpressionVisitor<T> expression)
		{
			return db.SqlList<T>(expression.ToSelectStatement());
		}

		public static List<T> Select<T>(this IDbConnection db, Func<SqlExpressionVisitor<T>, SqlExpressionVisitor<T>> expression)
		{
			return db.Select(expression(Dialect(db).ExpressionVisitor<T>()));
		}

		public static T FirstOrDefault<T>(this IDbConnection db, Expression<Func<T, bool>> predicate)
		{
			return db.Select(Dialect(db).ExpressionVisitor<T>().Where(predicate).Limit(1)).FirstOrDefault();
		}

		public static long Count<T>(this IDbConnection db, Expression<Func<T, bool>> predicate)
		{
			return db.Count(Dialect(db).ExpressionVisitor<T>().Where(predicate));
		}

		public static long Count<T>(this IDbConnection db, SqlExpressionVisitor<T> expression)
		{
			return Convert.ToInt64(db.Scalar(expression.ToCountStatement()) ?? 0L);
		}

		public static long Count<T>(this IDbConnection db)
		{
			return db.Count(Dialect(db).ExpressionVisitor<T>());
		}

		/// <summary>Row with this primary key, or null.</summary>
		public static T GetById<T>(this IDbConnection db, object idValue)
		{
			var def = ModelDefinition.For<T>();
			var dialect = Dialect(db);
			return db.SqlList<T>(dialect.ToSelectStatement(typeof(T), dialect.GetQuotedColumnName(def.PrimaryKey.FieldName) + " = " + dialect.GetQuotedValue(idValue, def.PrimaryKey.FieldType))).FirstOrDefault();
		}

		public static T GetByIdOrDefault<T>(this IDbConnection db, object idValue)
		{
			return db.GetById<T>(idValue);
		}

		public static List<T> GetByIds<T>(this IDbConnection db, IEnumerable idValues)
		{
			var def = ModelDefinition.For<T>();
			var dialect = Dialect(db);
			var list = dialect.GetQuotedValues(idValues);
			if (list == null)
				return new List<T>();
			return db.SqlList<T>(dialect.ToSelectStatement(typeof(T), dialect.GetQuotedColumnName(def.PrimaryKey.FieldName) + " IN (" + list + ")"));
		}

		/// <summary>Value of the selected column or aggregate (e.g. Sql.Max(x.Id)) over the filtered rows.</summary>
		public static TKey GetScalar<T, TKey>(this IDbConnection db, Expression<Func<T, TKey>> field, Expression<Func<T, bool>> predicate)
		{
			var sql = Dialect(db).ExpressionVisitor<T>().Select(field).Where(predicate).ToSelectStatement();
			var value = db.Scalar(sql);
			return value == null || value is DBNull ? default(TKey) : (TKey)Converters.OrmLiteConverter.ToPropertyValue(value, typeof(TKey));
		}

		public static TKey GetScalar<T, TKey>(this IDbConnection db, Expression<Func<T, TKey>> field)
		{
			return db.GetScalar(field, null);
		}

		private static object Scalar(this IDbConnection db, string sql)
		{
			using (var cmd = Command(db, sql))
			{
				return cmd.ExecuteScalar();
			}
		}

		/// <summary>Rows of a SQL statement (T-SQL is rewritten by the connection) mapped to T by column name.</summary>
		public static List<T> SqlList<T>(this IDbConnection db, string sql)
		{
			using (var cmd = Command(db, sql))
			using (var reader = cmd.ExecuteReader())
			{
				return reader.ConvertToList<T>();
			}
		}

		/// <summary>Rows of a SQL statement with @parameters taken from the properties of an (anonymous) object.
		/// A bare name (no blank) is called as a stored procedure with those parameters.</summary>
		public static List<T> SqlList<T>(this IDbConnection db, string sql, object anonType)
		{
			using (var cmd = Command(db, sql))
			{
				if (!string.IsNullOrWhiteSpace(sql) && !sql.Trim().Contains(" "))
					cmd.CommandType = CommandType.StoredProcedure;
				if (anonType != null)
				{
					var dict = anonType as IDictionary<string, object>;
					var pairs = dict != null ? dict.Select(kv => new KeyValuePair<string, object>(kv.Key, kv.Value))
						: anonType.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(pi => new KeyValuePair<string, object>(pi.Name, pi.GetValue(anonType, null)));
					foreach (var kv in pairs)
						AddParam(cmd, kv.Key, kv.Value, kv.Value?.GetType() ?? typeof(string));
				}
				using (var reader = cmd.ExecuteReader())
				{
					return reader.ConvertToList<T>();
				}
			}
		}

		public static T SqlScalar<T>(this IDbConnection db, string sql)
		{
			var value = db.Scalar(sql);
			return value == null || value is DBNull ? default(T) : (T)Converters.OrmLiteConverter.ToPropertyValue(value, typeof(T));
		}

		public static int ExecuteSql(this IDbConnection db, string sql)
		{
			using (var cmd = Command(db, sql))
			{
				return cmd.ExecuteNonQuery();
			}
		}

		/// <summary>Runs the action with a new command of this connection (enlisted in OrmLiteConfig.TSTransaction).</summary>
		public static void Exec(this IDbConnection db, Action<IDbCommand> filter)
		{
			using (var cmd = Command(db, null))
			{
				filter(cmd);
			}
		}

		public static T Exec<T>(this IDbConnection db, Func<IDbCommand, T> filter)
		{
			using (var cmd = Command(db, null))
			{
				return filter(cmd);
			}
		}

		// ---- writes ----

		/// <summary>INSERT of the columns that are neither [AutoIncrement] nor [Compute]; an [AutoIncrement] key comes
		/// back (RETURNING) into the object and into GetLastInsertId().</summary>
		public static void Insert<T>(this IDbConnection db, T obj)
		{
			var def = ModelDefinition.For(obj.GetType());
			var dialect = Dialect(db);
			var fields = def.FieldDefinitions.Where(f => !f.IsComputed && !f.AutoIncrement).ToList();
			var auto = def.FieldDefinitions.FirstOrDefault(f => f.AutoIncrement);
			var sql = "INSERT INTO " + dialect.GetQuotedTableName(def) + " (" + string.Join(", ", fields.Select(f => dialect.GetQuotedColumnName(f.FieldName)))
				+ ") VALUES (" + string.Join(", ", fields.Select((f, i) => "@p" + i)) + ")"
				+ (auto != null ? " RETURNING " + dialect.GetQuotedColumnName(auto.FieldName) : string.Empty);
			using (var cmd = Command(db, sql))
			{
				for (var i = 0; i < fields.Count; i++)
					AddParam(cmd, "p" + i, fields[i].GetValue(obj), fields[i].FieldType);
				if (auto == null)
				{
					cmd.ExecuteNonQuery();
					return;
				}
				var id = cmd.ExecuteScalar();
				auto.SetValue(obj, id);
				var con = db as OrmLiteDbConnection;
				if (con != null)
					con.LastInsertId = Convert.ToInt64(id);
			}
		}

		public static void Insert<T>(this IDbConnection db, params T[] objs)
		{
			foreach (var obj in objs)
				db.Insert(obj);
		}

		public static void InsertAll<T>(this IDbConnection db, IEnumerable<T> objs)
		{
			foreach (var obj in objs)
				db.Insert(obj);
		}

		/// <summary>UPDATE of all written columns, keyed by the primary key; returns the rows changed.</summary>
		public static int Update<T>(this IDbConnection db, T obj)
		{
			var def = ModelDefinition.For(obj.GetType());
			var dialect = Dialect(db);
			var fields = def.FieldDefinitions.Where(f => f != def.PrimaryKey && !f.IsComputed && !f.AutoIncrement).ToList();
			var sql = "UPDATE " + dialect.GetQuotedTableName(def) + " SET " + string.Join(", ", fields.Select((f, i) => dialect.GetQuotedColumnName(f.FieldName) + " = @p" + i))
				+ " WHERE " + dialect.GetQuotedColumnName(def.PrimaryKey.FieldName) + " = @pk";
			using (var cmd = Command(db, sql))
			{
				for (var i = 0; i < fields.Count; i++)
					AddParam(cmd, "p" + i, fields[i].GetValue(obj), fields[i].FieldType);
				AddParam(cmd, "pk", def.PrimaryKey.GetValue(obj), def.PrimaryKey.FieldType);
				return cmd.ExecuteNonQuery();
			}
		}

		public static void Update<T>(this IDbConnection db, params T[] objs)
		{
			foreach (var obj in objs)
				db.Update(obj);
		}

		public static void UpdateAll<T>(this IDbConnection db, IEnumerable<T> objs)
		{
			foreach (var obj in objs)
				db.Update(obj);
		}

		public static int Delete<T>(this IDbConnection db, Expression<Func<T, bool>> predicate)
		{
			return db.Delete(Dialect(db).ExpressionVisitor<T>().Where(predicate));
		}

		public static int Delete<T>(this IDbConnection db, SqlExpressionVisitor<T> expression)
		{
			return db.ExecuteSql(expression.ToDeleteRowStatement());
		}

		public static int DeleteById<T>(this IDbConnection db, object id)
		{
			return db.DeleteByIds<T>(new[] { id });
		}

		public static int DeleteByIds<T>(this IDbConnection db, IEnumerable idValues)
		{
			var def = ModelDefinition.For<T>();
			var dialect = Dialect(db);
			var list = dialect.GetQuotedValues(idValues);
			if (list == null)
				return 0;
			return db.ExecuteSql("DELETE FROM " + dialect.GetQuotedTableName(def) + " WHERE " + dialect.GetQuotedColumnName(def.PrimaryKey.FieldName) + " IN (" + list + ")");
		}

		/// <summary>Deletes these rows by their primary keys.</summary>
		public static void DeleteAll<T>(this IDbConnection db, IEnumerable<T> objs)
		{
			var def = ModelDefinition.For<T>();
			db.DeleteByIds<T>(objs.Select(o => def.PrimaryKey.GetValue(o)).ToList());
		}

		/// <summary>Deletes every row of the table.</summary>
		public static void DeleteAll<T>(this IDbConnection db)
		{
			db.ExecuteSql("DELETE FROM " + Dialect(db).GetQuotedTableName(ModelDefinition.For<T>()));
		}

		// ---- commands and readers ----

		/// <summary>A parameter of this command for a stored-procedure call (size 0 leaves Size unset).</summary>
		public static DbParameter CreateNewParameter(this IDbCommand dbCommand, string paramName, object paramValue, ParameterDirection paramDirection, DbType paramType, int size = 0)
		{
			var param = (DbParameter)dbCommand.CreateParameter();
			param.Direction = paramDirection;
			param.DbType = paramType;
			param.ParameterName = paramName;
			param.Value = paramValue ?? DBNull.Value;
			if (size != 0)
				param.Size = size;
			return param;
		}

		/// <summary>All rows of the reader as T: columns go to the property of the same name or [Alias] (case-insensitive);
		/// a single-column result of a simple type gives that value per row. The reader is closed when all rows are read
		/// (callers read one result set, and some leave the reader undisposed while the connection goes on).</summary>
		public static List<T> ConvertToList<T>(this IDataReader reader)
		{
			var list = new List<T>();
			var type = typeof(T);
			var simple = type.IsPrimitive || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime) || type == typeof(Guid)
				|| Nullable.GetUnderlyingType(type) != null || type.IsEnum;
			FieldDefinition[][] map = null;
			while (reader.Read())
			{
				if (simple)
				{
					list.Add((T)Converters.OrmLiteConverter.ToPropertyValue(reader.GetValue(0), type));
					continue;
				}
				if (map == null)
				{
					// Every field whose column this is takes its value: an [Alias("UserId")] Id beside a UserId property
					// both read the one UserId column, as OrmLite finds each field's column by name.
					var def = ModelDefinition.For(type);
					map = new FieldDefinition[reader.FieldCount][];
					for (var i = 0; i < reader.FieldCount; i++)
					{
						var name = reader.GetName(i);
						map[i] = def.FieldDefinitions.Where(f => string.Equals(f.FieldName, name, StringComparison.OrdinalIgnoreCase)).ToArray();
						if (map[i].Length == 0)
							map[i] = def.FieldDefinitions.Where(f => string.Equals(f.Name, name, StringComparison.OrdinalIgnoreCase)).ToArray();
					}
				}
				var row = (T)Activator.CreateInstance(type);
				for (var i = 0; i < map.Length; i++)
				{
					foreach (var field in map[i])
						field.SetValue(row, reader.GetValue(i));
				}
				list.Add(row);
			}
			reader.Close();
			return list;
		}

		public static T ConvertTo<T>(this IDataReader reader)
		{
			return reader.ConvertToList<T>().FirstOrDefault();
		}
	}

	/// <summary>A stored-procedure call that the code built as a command (see the convention in OrmLiteDbConnection).</summary>
	public class OrmLiteSPStatement
	{
		public OrmLiteSPStatement(IDbCommand command)
		{
			Command = command;
		}

		public IDbCommand Command { get; private set; }

		public int ExecuteNonQuery()
		{
			return Command.ExecuteNonQuery();
		}

		public object ExecuteScalar()
		{
			return Command.ExecuteScalar();
		}

		public T ExecuteScalar<T>()
		{
			var value = Command.ExecuteScalar();
			return value == null || value is DBNull ? default(T) : (T)Converters.OrmLiteConverter.ToPropertyValue(value, typeof(T));
		}

		public List<T> ConvertToList<T>()
		{
			using (var reader = Command.ExecuteReader())
			{
				return reader.ConvertToList<T>();
			}
		}

		public T ConvertTo<T>()
		{
			return ConvertToList<T>().FirstOrDefault();
		}

		/// <summary>The value of the `retval` output parameter after the call ran (0 when there is none).</summary>
		public int ReturnValue
		{
			get
			{
				foreach (IDataParameter p in Command.Parameters)
				{
					if (p.Direction != ParameterDirection.Input && string.Equals(p.ParameterName.TrimStart('@'), "retval", StringComparison.OrdinalIgnoreCase))
						return p.Value == null || p.Value is DBNull ? 0 : Convert.ToInt32(p.Value);
				}
				return 0;
			}
		}
	}
}
