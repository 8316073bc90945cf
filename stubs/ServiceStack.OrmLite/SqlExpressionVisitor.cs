// Stands in for ServiceStack.OrmLite v3 (not served) and its fork: SqlExpressionVisitor<T>, which turns the repository
// lambdas into PostgreSQL SQL (see SqlServerOrmLiteDialectProvider for the naming rule). Values are written inline as
// quoted literals, as OrmLite does, because callers use the statement text itself (cache keys, GetSqlWhere).
// String matching (Contains/StartsWith/EndsWith) uses ILIKE: SQL Server's collation compared without case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using ServiceStack.OrmLite.SqlServer;

namespace ServiceStack.OrmLite
{
	public class SqlExpressionVisitor<T>
	{
		private readonly SqlServerOrmLiteDialectProvider _dialect;
		private readonly ModelDefinition _modelDef;
		private readonly List<string> _orderBy = new List<string>();
		private string _where = string.Empty;
		private ParameterExpression[] _params = new ParameterExpression[0];

		public SqlExpressionVisitor(IOrmLiteDialectProvider dialect)
		{
			_dialect = dialect as SqlServerOrmLiteDialectProvider ?? SqlServerOrmLiteDialectProvider.Instance;
			_modelDef = ModelDefinition.For(typeof(T));
			SelectExpression = "SELECT " + _dialect.GetColumnList(_modelDef) + " \nFROM " + _dialect.GetQuotedTableName(_modelDef);
			OrderByExpression = string.Empty;
			GroupByExpression = string.Empty;
			HavingExpression = string.Empty;
		}

		public ModelDefinition GetModelDefinition()
		{
			return _modelDef;
		}

		public string SelectExpression { get; set; }
		public string OrderByExpression { get; set; }
		public string GroupByExpression { get; set; }
		public string HavingExpression { get; set; }
		public int? Rows { get; set; }
		public int? Skip { get; set; }
		public bool WhereStatementWithoutWhereString { get; set; }

		/// <summary>The filter, with "WHERE " in front unless WhereStatementWithoutWhereString is set; empty without one.</summary>
		public string WhereExpression
		{
			get { return string.IsNullOrEmpty(_where) ? string.Empty : (WhereStatementWithoutWhereString ? _where : "WHERE " + _where); }
			set { _where = value != null && value.StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase) ? value.Substring(6) : (value ?? string.Empty); }
		}

		public SqlExpressionVisitor<T> Where()
		{
			_where = string.Empty;
			return this;
		}

		/// <summary>Replaces the filter; a null predicate removes it.</summary>
		public SqlExpressionVisitor<T> Where(Expression<Func<T, bool>> predicate)
		{
			_where = predicate == null ? string.Empty : Predicate(predicate);
			return this;
		}

		public SqlExpressionVisitor<T> Where(string sqlFilter)
		{
			_where = sqlFilter ?? string.Empty;
			return this;
		}

		/// <summary>Adds a condition with AND; a null predicate changes nothing.</summary>
		public SqlExpressionVisitor<T> And(Expression<Func<T, bool>> predicate)
		{
			if (predicate != null)
				_where = string.IsNullOrEmpty(_where) ? Predicate(predicate) : "(" + _where + ") AND (" + Predicate(predicate) + ")";
			return this;
		}

		public SqlExpressionVisitor<T> Or(Expression<Func<T, bool>> predicate)
		{
			if (predicate != null)
				_where = string.IsNullOrEmpty(_where) ? Predicate(predicate) : "(" + _where + ") OR (" + Predicate(predicate) + ")";
			return this;
		}

		/// <summary>Columns or aggregates to read: a member, new[]/new {} of members, or Sql.Max(...) and the like.</summary>
		public SqlExpressionVisitor<T> Select<TKey>(Expression<Func<T, TKey>> fields)
		{
			_params = fields.Parameters.ToArray();
			var body = StripConvert(fields.Body);
			IEnumerable<Expression> items = body is NewArrayExpression na ? na.Expressions : body is NewExpression ne ? ne.Arguments : (IEnumerable<Expression>)new[] { body };
			SelectExpression = "SELECT " + string.Join(", ", items.Select(e => ToSql(StripConvert(e)).Sql)) + " \nFROM " + _dialect.GetQuotedTableName(_modelDef);
			return this;
		}

		public SqlExpressionVisitor<T> Select(string selectExpression)
		{
			SelectExpression = "SELECT " + selectExpression + " \nFROM " + _dialect.GetQuotedTableName(_modelDef);
			return this;
		}

		public SqlExpressionVisitor<T> OrderBy(string orderBy)
		{
			_orderBy.Clear();
			if (!string.IsNullOrEmpty(orderBy))
				_orderBy.Add(orderBy);
			return BuildOrderBy();
		}

		public SqlExpressionVisitor<T> OrderBy<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", null, true);
		}

		public SqlExpressionVisitor<T> OrderByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", null, true);
		}

		public SqlExpressionVisitor<T> ThenBy<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", null, false);
		}

		public SqlExpressionVisitor<T> ThenByDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", null, false);
		}

		// The fork's sorts for custom fields kept as text: by their numeric or date value (text that is no number or
		// date sorts as NULL, i.e. last ascending). dbo.try_cast_numeric / dbo.try_cast_timestamp are in db/000_schema.sql.
		public SqlExpressionVisitor<T> OrderByNumeric<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", "dbo.try_cast_numeric", true);
		}

		public SqlExpressionVisitor<T> OrderByNumericDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", "dbo.try_cast_numeric", true);
		}

		public SqlExpressionVisitor<T> OrderByDate<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", "dbo.try_cast_timestamp", true);
		}

		public SqlExpressionVisitor<T> OrderByDateDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", "dbo.try_cast_timestamp", true);
		}

		public SqlExpressionVisitor<T> ThenByNumeric<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", "dbo.try_cast_numeric", false);
		}

		public SqlExpressionVisitor<T> ThenByNumericDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", "dbo.try_cast_numeric", false);
		}

		public SqlExpressionVisitor<T> ThenByDate<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " ASC", "dbo.try_cast_timestamp", false);
		}

		public SqlExpressionVisitor<T> ThenByDateDescending<TKey>(Expression<Func<T, TKey>> keySelector)
		{
			return SetOrder(keySelector, " DESC", "dbo.try_cast_timestamp", false);
		}

		public SqlExpressionVisitor<T> GroupBy(string groupBy)
		{
			GroupByExpression = string.IsNullOrEmpty(groupBy) ? string.Empty : "GROUP BY " + groupBy;
			return this;
		}

		public SqlExpressionVisitor<T> Limit(int skip, int rows)
		{
			Skip = skip;
			Rows = rows;
			return this;
		}

		public SqlExpressionVisitor<T> Limit(int rows)
		{
			Skip = null;
			Rows = rows;
			return this;
		}

		public SqlExpressionVisitor<T> Limit()
		{
			Skip = null;
			Rows = null;
			return this;
		}

		public string LimitExpression
		{
			get
			{
				// This stub always writes paging as LIMIT/OFFSET, unlike OrmLite's SQL Server
				// dialect, which pages with TOP or ROW_NUMBER(). A Skip of 0 or less adds no
				// OFFSET: Limit(0, 10) gives "LIMIT 10", and Limit(20, 10) gives "LIMIT 10 OFFSET
				// 20".
				var s = Rows.HasValue ? "LIMIT " + Rows.Value : string.Empty;
				if (Skip.HasValue && Skip.Value > 0)
					s += (s.Length > 0 ? " " : string.Empty) + "OFFSET " + Skip.Value;
				return s;
			}
		}

		public string ToSelectStatement()
		{
			return Join(SelectExpression, WhereClause, GroupByExpression, HavingExpression, OrderByExpression, LimitExpression);
		}

		public string ToCountStatement()
		{
			return Join("SELECT COUNT(*) FROM " + _dialect.GetQuotedTableName(_modelDef), WhereClause, GroupByExpression, HavingExpression);
		}

		public string ToDeleteRowStatement()
		{
			return Join("DELETE FROM " + _dialect.GetQuotedTableName(_modelDef), WhereClause);
		}

		public override string ToString()
		{
			return ToSelectStatement();
		}

		private string WhereClause
		{
			get { return string.IsNullOrEmpty(_where) ? string.Empty : "WHERE " + _where; }
		}

		private static string Join(params string[] parts)
		{
			return string.Join(" \n", parts.Where(p => !string.IsNullOrEmpty(p)));
		}

		private SqlExpressionVisitor<T> SetOrder(LambdaExpression keySelector, string direction, string castFunction, bool first)
		{
			_params = keySelector.Parameters.ToArray();
			var sql = ToSql(StripConvert(keySelector.Body)).Sql;
			if (castFunction != null)
				sql = castFunction + "(CAST(" + sql + " AS text))";
			if (first)
				_orderBy.Clear();
			_orderBy.Add(sql + direction);
			return BuildOrderBy();
		}

		private SqlExpressionVisitor<T> BuildOrderBy()
		{
			OrderByExpression = _orderBy.Count == 0 ? string.Empty : "ORDER BY " + string.Join(", ", _orderBy);
			return this;
		}

		private string Predicate(LambdaExpression lambda)
		{
			_params = lambda.Parameters.ToArray();
			return AsCondition(ToSql(lambda.Body));
		}

		// ---- translation ----

		/// <summary>A piece of SQL, or a value computed in .NET (IsValue) that is written as a literal where it is used.</summary>
		private class Part
		{
			public string Sql;
			public object Value;
			public bool IsValue;
			public Type Type;
			public bool IsCondition;
		}

		private Part Sql(string sql, Type type, bool isCondition = false)
		{
			return new Part { Sql = sql, Type = type, IsCondition = isCondition };
		}

		private Part Val(object value, Type type)
		{
			return new Part { Value = value, IsValue = true, Type = type, Sql = _dialect.GetQuotedValue(value, type) };
		}

		private static Expression StripConvert(Expression e)
		{
			while (e.NodeType == ExpressionType.Convert || e.NodeType == ExpressionType.ConvertChecked || e.NodeType == ExpressionType.Quote)
				e = ((UnaryExpression)e).Operand;
			return e;
		}

		/// <summary>Boolean SQL for WHERE/AND/OR/NOT: a bare bool column or value becomes a comparison.</summary>
		private string AsCondition(Part p)
		{
			if (p.IsValue)
				return p.Value is bool b && b ? "true" : "false";
			if (!p.IsCondition && (p.Type == typeof(bool) || p.Type == typeof(bool?)))
				return "(" + p.Sql + " = true)";
			return p.Sql;
		}

		private bool UsesParameter(Expression e)
		{
			var finder = new ParameterFinder(_params);
			finder.Visit(e is LambdaExpression lambda ? lambda.Body : e);
			return finder.Found;
		}

		private static object Evaluate(Expression e)
		{
			if (e is ConstantExpression c)
				return c.Value;
			if (e is MemberExpression m && (m.Expression == null || m.Expression is ConstantExpression))
			{
				var target = m.Expression == null ? null : ((ConstantExpression)m.Expression).Value;
				if (m.Member is FieldInfo fi)
					return fi.GetValue(target);
				if (m.Member is PropertyInfo pi)
					return pi.GetValue(target, null);
			}
			return Expression.Lambda(e).Compile().DynamicInvoke();
		}

		private Part ToSql(Expression e)
		{
			if (e is MethodCallExpression sqlCall && sqlCall.Method.DeclaringType == typeof(Sql))
				return Call(sqlCall);
			if (!UsesParameter(e))
				return Val(Evaluate(e), e.Type);

			switch (e.NodeType)
			{
				case ExpressionType.Lambda:
					return ToSql(((LambdaExpression)e).Body);
				case ExpressionType.MemberAccess:
					return Member((MemberExpression)e);
				case ExpressionType.Call:
					return Call((MethodCallExpression)e);
				case ExpressionType.Conditional:
					var ce = (ConditionalExpression)e;
					return Sql("(CASE WHEN " + AsCondition(ToSql(ce.Test)) + " THEN " + ToSql(ce.IfTrue).Sql + " ELSE " + ToSql(ce.IfFalse).Sql + " END)", e.Type);
				case ExpressionType.Convert:
				case ExpressionType.ConvertChecked:
				case ExpressionType.Quote:
					var inner = ToSql(((UnaryExpression)e).Operand);
					return inner.IsValue ? inner : new Part { Sql = inner.Sql, Type = e.Type, IsCondition = inner.IsCondition };
				case ExpressionType.Not:
					return Sql("NOT (" + AsCondition(ToSql(((UnaryExpression)e).Operand)) + ")", typeof(bool), true);
				case ExpressionType.Negate:
				case ExpressionType.NegateChecked:
					return Sql("-(" + ToSql(((UnaryExpression)e).Operand).Sql + ")", e.Type);
				case ExpressionType.NewArrayInit:
					return Sql(string.Join(", ", ((NewArrayExpression)e).Expressions.Select(x => ToSql(StripConvert(x)).Sql)), e.Type);
				case ExpressionType.New:
					return Sql(string.Join(", ", ((NewExpression)e).Arguments.Select(x => ToSql(StripConvert(x)).Sql)), e.Type);
				case ExpressionType.Parameter:
					return Sql(_dialect.GetColumnList(_modelDef), e.Type);
			}
			if (e is BinaryExpression be)
				return Binary(be);
			throw new NotSupportedException("OrmLite: expression " + e.NodeType + " is not supported in SQL: " + e);
		}

		private Part Binary(BinaryExpression b)
		{
			switch (b.NodeType)
			{
				case ExpressionType.AndAlso:
				case ExpressionType.OrElse:
					var op = b.NodeType == ExpressionType.AndAlso ? " AND " : " OR ";
					return Sql("(" + AsCondition(ToSql(b.Left)) + op + AsCondition(ToSql(b.Right)) + ")", typeof(bool), true);
				case ExpressionType.Coalesce:
					return Sql("COALESCE(" + ToSql(b.Left).Sql + ", " + ToSql(b.Right).Sql + ")", b.Type);
			}

			var left = ToSql(b.Left);
			var right = ToSql(b.Right);
			if (b.NodeType == ExpressionType.Equal || b.NodeType == ExpressionType.NotEqual)
			{
				var isEq = b.NodeType == ExpressionType.Equal;
				// The row itself (x == null in a mapped member) is never null.
				if (b.Left.NodeType == ExpressionType.Parameter && right.IsValue && right.Value == null || b.Right.NodeType == ExpressionType.Parameter && left.IsValue && left.Value == null)
					return Sql(isEq ? "false" : "true", typeof(bool), true);
				if (right.IsValue && right.Value == null)
					return Sql("(" + left.Sql + (isEq ? " IS NULL)" : " IS NOT NULL)"), typeof(bool), true);
				if (left.IsValue && left.Value == null)
					return Sql("(" + right.Sql + (isEq ? " IS NULL)" : " IS NOT NULL)"), typeof(bool), true);
				// A comparison of two conditions (e.g. (x.Flag == "Y") == true) compares truth values.
				if (left.IsCondition || right.IsCondition)
					return Sql("(" + AsCondition(left) + (isEq ? " = " : " <> ") + AsCondition(right) + ")", typeof(bool), true);
			}

			string sqlOp;
			switch (b.NodeType)
			{
				case ExpressionType.Equal: sqlOp = "="; break;
				case ExpressionType.NotEqual: sqlOp = "<>"; break;
				case ExpressionType.LessThan: sqlOp = "<"; break;
				case ExpressionType.LessThanOrEqual: sqlOp = "<="; break;
				case ExpressionType.GreaterThan: sqlOp = ">"; break;
				case ExpressionType.GreaterThanOrEqual: sqlOp = ">="; break;
				case ExpressionType.Add:
				case ExpressionType.AddChecked:
					sqlOp = b.Left.Type == typeof(string) || b.Right.Type == typeof(string) ? "||" : "+";
					break;
				case ExpressionType.Subtract:
				case ExpressionType.SubtractChecked: sqlOp = "-"; break;
				case ExpressionType.Multiply:
				case ExpressionType.MultiplyChecked: sqlOp = "*"; break;
				case ExpressionType.Divide: sqlOp = "/"; break;
				case ExpressionType.Modulo: sqlOp = "%"; break;
				case ExpressionType.And: sqlOp = b.Type == typeof(bool) ? "AND" : "&"; break;
				case ExpressionType.Or: sqlOp = b.Type == typeof(bool) ? "OR" : "|"; break;
				default: throw new NotSupportedException("OrmLite: operator " + b.NodeType + " is not supported in SQL: " + b);
			}
			if (b.NodeType == ExpressionType.And || b.NodeType == ExpressionType.Or)
			{
				if (b.Type == typeof(bool))
					return Sql("(" + AsCondition(left) + " " + sqlOp + " " + AsCondition(right) + ")", typeof(bool), true);
			}
			var isComparison = b.Type == typeof(bool);
			return Sql("(" + left.Sql + " " + sqlOp + " " + right.Sql + ")", b.Type, isComparison);
		}

		private Part Member(MemberExpression m)
		{
			// A column: a property of the lambda's parameter.
			if (m.Expression != null && m.Expression.NodeType == ExpressionType.Parameter)
			{
				var field = _modelDef.GetFieldDefinition(m.Member.Name);
				var name = field != null ? field.FieldName : m.Member.Name;
				return Sql(_dialect.GetQuotedColumnName(name), m.Type);
			}
			var owner = ToSql(m.Expression);
			if (Nullable.GetUnderlyingType(m.Expression.Type) != null)
			{
				if (m.Member.Name == "HasValue")
					return Sql("(" + owner.Sql + " IS NOT NULL)", typeof(bool), true);
				if (m.Member.Name == "Value")
					return new Part { Sql = owner.Sql, Type = m.Type };
			}
			if (m.Expression.Type == typeof(string) && m.Member.Name == "Length")
				return Sql("length(" + owner.Sql + ")", typeof(int));
			if (m.Expression.Type == typeof(DateTime) || m.Expression.Type == typeof(DateTime?))
			{
				switch (m.Member.Name)
				{
					case "Date": return Sql("date_trunc('day', " + owner.Sql + ")", m.Type);
					case "Year": case "Month": case "Day": case "Hour": case "Minute": case "Second":
						return Sql("CAST(date_part('" + m.Member.Name.ToLowerInvariant() + "', " + owner.Sql + ") AS integer)", typeof(int));
				}
			}
			throw new NotSupportedException("OrmLite: member " + m.Member.Name + " is not supported in SQL: " + m);
		}

		private static string LikeEscape(object value)
		{
			return (value ?? string.Empty).ToString().Replace("\\", "\\\\").Replace("%", "\\%").Replace("_", "\\_");
		}

		private Part Call(MethodCallExpression mc)
		{
			var method = mc.Method;
			var args = mc.Arguments;

			if (method.DeclaringType == typeof(Sql))
			{
				switch (method.Name)
				{
					case "CustomWhere":
						return Sql("(" + Evaluate(args[0]) + ")", typeof(bool), true);
					case "CustomIn":
						return Sql("(" + ToSql(StripConvert(args[0])).Sql + " IN (" + Evaluate(args[1]) + "))", typeof(bool), true);
					case "In":
						var inValues = args[1] is NewArrayExpression inArr ? inArr.Expressions.Select(Evaluate).ToList() : ((IEnumerable)Evaluate(args[1])).Cast<object>().ToList();
						var inList = _dialect.GetQuotedValues(inValues.SelectMany(v => v is IEnumerable en && !(v is string) ? en.Cast<object>() : new[] { v }));
						return inList == null ? Sql("false", typeof(bool), true) : Sql("(" + ToSql(StripConvert(args[0])).Sql + " IN (" + inList + "))", typeof(bool), true);
					case "As":
						return Sql(ToSql(args[0]).Sql + " AS " + _dialect.GetQuotedName(Evaluate(args[1]).ToString()), mc.Type);
					default:
						return Sql(method.Name.ToUpperInvariant() + "(" + ToSql(StripConvert(args[0])).Sql + ")", mc.Type);
				}
			}

			// list.Contains(x.P) and Enumerable.Contains(list, x.P) become IN (...).
			if (method.Name == "Contains" && method.DeclaringType != typeof(string))
			{
				Expression listExp, itemExp;
				if (method.IsStatic && args.Count == 2)
				{
					listExp = args[0];
					itemExp = args[1];
				}
				else
				{
					listExp = mc.Object;
					itemExp = args[0];
				}
				if (listExp != null && !UsesParameter(listExp))
				{
					var values = Evaluate(listExp) as IEnumerable;
					var list = values == null ? null : _dialect.GetQuotedValues(values);
					var col = ToSql(StripConvert(itemExp)).Sql;
					return list == null ? Sql("false", typeof(bool), true) : Sql("(" + col + " IN (" + list + "))", typeof(bool), true);
				}
			}

			if (method.DeclaringType == typeof(string))
			{
				if (method.IsStatic)
				{
					switch (method.Name)
					{
						case "IsNullOrEmpty":
							var s1 = ToSql(args[0]).Sql;
							return Sql("(" + s1 + " IS NULL OR " + s1 + " = '')", typeof(bool), true);
						case "IsNullOrWhiteSpace":
							var s2 = ToSql(args[0]).Sql;
							return Sql("(" + s2 + " IS NULL OR trim(" + s2 + ") = '')", typeof(bool), true);
						case "Concat":
							var parts = args.Count == 1 && args[0] is NewArrayExpression arr ? arr.Expressions : (IEnumerable<Expression>)args;
							return Sql("(" + string.Join(" || ", parts.Select(a => ToSql(a).Sql)) + ")", typeof(string));
						case "Equals":
							return Sql("(" + ToSql(args[0]).Sql + " = " + ToSql(args[1]).Sql + ")", typeof(bool), true);
					}
				}
				else
				{
					var target = ToSql(mc.Object).Sql;
					switch (method.Name)
					{
						case "Contains":
							return Like(target, args[0], "%", "%");
						case "StartsWith":
							return Like(target, args[0], "", "%");
						case "EndsWith":
							return Like(target, args[0], "%", "");
						case "ToLower":
						case "ToLowerInvariant":
							return Sql("lower(" + target + ")", typeof(string));
						case "ToUpper":
						case "ToUpperInvariant":
							return Sql("upper(" + target + ")", typeof(string));
						case "Trim":
							return Sql("trim(" + target + ")", typeof(string));
						case "TrimStart":
							return Sql("ltrim(" + target + ")", typeof(string));
						case "TrimEnd":
							return Sql("rtrim(" + target + ")", typeof(string));
						case "Substring":
							var from = "(" + ToSql(args[0]).Sql + " + 1)";
							return Sql("substring(" + target + " from " + from + (args.Count > 1 ? " for " + ToSql(args[1]).Sql : string.Empty) + ")", typeof(string));
						case "Equals":
							return Sql("(" + target + " = " + ToSql(args[0]).Sql + ")", typeof(bool), true);
						case "ToString":
							return Sql(target, typeof(string));
					}
				}
			}

			if (method.Name == "GetValueOrDefault" && mc.Object != null && Nullable.GetUnderlyingType(mc.Object.Type) != null)
				return Sql("COALESCE(" + ToSql(mc.Object).Sql + ", " + (args.Count == 1 ? ToSql(args[0]).Sql
					: _dialect.GetQuotedValues(new[] { Activator.CreateInstance(mc.Type) })) + ")", mc.Type);
			if (method.Name == "ToString" && mc.Object != null && args.Count == 0)
				return Sql("CAST(" + ToSql(mc.Object).Sql + " AS text)", typeof(string));
			if (method.Name == "Equals" && mc.Object != null && args.Count == 1)
				return Sql("(" + ToSql(mc.Object).Sql + " = " + ToSql(StripConvert(args[0])).Sql + ")", typeof(bool), true);
			if (method.Name == "CompareTo" && mc.Object != null && args.Count == 1)
				return Sql("(CASE WHEN " + ToSql(mc.Object).Sql + " < " + ToSql(args[0]).Sql + " THEN -1 WHEN " + ToSql(mc.Object).Sql + " > " + ToSql(args[0]).Sql + " THEN 1 ELSE 0 END)", typeof(int));
			if (method.Name == "Compare" && method.IsStatic && args.Count == 2)
				return Sql("(CASE WHEN " + ToSql(args[0]).Sql + " < " + ToSql(args[1]).Sql + " THEN -1 WHEN " + ToSql(args[0]).Sql + " > " + ToSql(args[1]).Sql + " THEN 1 ELSE 0 END)", typeof(int));

			throw new NotSupportedException("OrmLite: method " + method.DeclaringType?.Name + "." + method.Name + " is not supported in SQL: " + mc);
		}

		private Part Like(string target, Expression pattern, string before, string after)
		{
			if (UsesParameter(pattern))
				return Sql("(" + target + " ILIKE " + (before.Length > 0 ? "'%' || " : string.Empty) + ToSql(pattern).Sql + (after.Length > 0 ? " || '%'" : string.Empty) + ")", typeof(bool), true);
			var text = before + LikeEscape(Evaluate(pattern)) + after;
			return Sql("(" + target + " ILIKE " + _dialect.GetQuotedValue(text, typeof(string)) + ")", typeof(bool), true);
		}

		private class ParameterFinder : ExpressionVisitor
		{
			private readonly ParameterExpression[] _params;
			public bool Found;

			public ParameterFinder(ParameterExpression[] parameters)
			{
				_params = parameters;
			}

			// Parameters of lambdas inside the visited expression (list.Select(i => i.Id)): bound there, so the
			// expression can still be computed in .NET.
			private readonly HashSet<ParameterExpression> _bound = new HashSet<ParameterExpression>();

			protected override Expression VisitLambda<T>(Expression<T> node)
			{
				var added = node.Parameters.Where(_bound.Add).ToList();
				Visit(node.Body);
				added.ForEach(x => _bound.Remove(x));
				return node;
			}

			protected override Expression VisitParameter(ParameterExpression node)
			{
				// Any other parameter: the row's (also when a caller rebuilt the lambda around a new parameter object)
				// or one of an enclosing lambda; neither can be computed in .NET.
				if (!_bound.Contains(node))
					Found = true;
				return node;
			}

			public override Expression Visit(Expression node)
			{
				return Found ? node : base.Visit(node);
			}
		}
	}
}
