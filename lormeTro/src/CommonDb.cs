using System;
using System.Data;
using System.Linq;
using ADODB;
using lormeTro;

namespace psDatabase
{
	/// <summary>The product's database helper: raw SQL and statements with parameters on the AppCode's database.</summary>
	public class CommonDb
	{
		public string AppCode { get; set; }

		public string GetConnectionString()
		{
			return Db.ConnectionString(AppCode);
		}

		/// <summary>Runs the product's T-SQL on the connection string ("LOCAL" or empty: the AppCode's).</summary>
		public Recordset RunRawSQLReturnRS(string Sql, string ConnectionString = "")
		{
			return Db.Query(Connection(ConnectionString), Db.Sql(Sql));
		}

		/// <summary>Runs a statement (CommandType.Text, its values as ? or @names in order) or a stored procedure (its values in
		/// the order of its parameters); a value may come as the array of its name, type and value.</summary>
		public void RunSPArray(string strSP, string ConnectionString, object[] Params, CommandType CommandType)
		{
			Params = (Params ?? new object[0]).Select(p => p is object[] && ((object[])p).Length == 3 ? ((object[])p)[2] : p).ToArray();
			string sql;
			if (CommandType == CommandType.StoredProcedure)
				sql = "SELECT " + strSP + "(" + string.Join(", ", Params.Select((p, i) => "@p" + i)) + ")";
			else
			{
				int n = 0;
				sql = System.Text.RegularExpressions.Regex.Replace(strSP, @"\?|@\w+", m => "@p" + n++);
				sql = Db.Sql(sql);
			}
			Db.Execute(Connection(ConnectionString), sql, Params);
		}

		private string Connection(string connectionString)
		{
			return string.IsNullOrEmpty(connectionString) || connectionString == "LOCAL" ? AppCode : connectionString;
		}
	}
}
