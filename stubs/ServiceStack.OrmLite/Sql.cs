// Stands in for ServiceStack.OrmLite v3 (not served): the Sql marker methods used inside lambdas. They only mark
// SQL for SqlExpressionVisitor and are not meant to run in .NET.
namespace ServiceStack.OrmLite
{
	public static class Sql
	{
		/// <summary>Raw SQL condition put into the WHERE clause as it is.</summary>
		public static bool CustomWhere(string sqlWhere)
		{
			return true;
		}

		/// <summary>`member IN (subquery)` with the subquery given as SQL text.</summary>
		public static bool CustomIn<T>(T value, string subQuerySql)
		{
			return true;
		}

		/// <summary>`member IN (values)`.</summary>
		public static bool In<T>(T value, params object[] list)
		{
			if (value == null || list == null)
				return false;
			foreach (var item in list)
			{
				if (value.Equals(item))
					return true;
			}
			return false;
		}

		public static T Max<T>(T value)
		{
			return value;
		}

		public static T Min<T>(T value)
		{
			return value;
		}

		public static T Sum<T>(T value)
		{
			return value;
		}

		public static T Avg<T>(T value)
		{
			return value;
		}

		public static T Count<T>(T value)
		{
			return value;
		}

		public static T As<T>(T value, object asValue)
		{
			return value;
		}
	}
}
