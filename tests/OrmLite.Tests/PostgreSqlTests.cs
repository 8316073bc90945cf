using System;
using System.Data;
using System.Data.Common;
using System.IO;
using System.Linq;
using ServiceStack.OrmLite;
using Xunit;

namespace OrmLite.Tests
{
	/// <summary>Needs a PostgreSQL server with a login role/database that can create objects (see README / .ci/run);
	/// the connection string (SQL Server form, as the programs hold it) may be set in ORMLITE_TEST_CONNECTION.</summary>
	public class PostgreSqlTests
	{
		private static readonly string ConnectionString = Environment.GetEnvironmentVariable("ORMLITE_TEST_CONNECTION")
			?? "Data Source=127.0.0.1;Initial Catalog=backend;User ID=backend;Password=backend;Application Name=OrmLite.Tests";

		private static void Raw(IDbConnection db, string sql)
		{
			using (var cmd = ((OrmLiteDbConnection)db).DbConnection.CreateCommand())
			{
				cmd.CommandText = sql;
				cmd.ExecuteNonQuery();
			}
		}

		private static string Schema()
		{
			var dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
			while (dir != null && !File.Exists(Path.Combine(dir.FullName, "db", "000_schema.sql")))
				dir = dir.Parent;
			return File.ReadAllText(Path.Combine(dir.FullName, "db", "000_schema.sql"));
		}

		[Fact]
		public void Reads_writes_raw_tsql_and_procedures()
		{
			using (var db = new OrmLiteConnectionFactory(ConnectionString, SqlServerDialect.Provider).OpenDbConnection())
			{
				Raw(db, Schema());
				Raw(db, @"DROP TABLE IF EXISTS dbo.OrmTestItems CASCADE;
					CREATE TABLE dbo.OrmTestItems (ItemId serial PRIMARY KEY, Name varchar(50), ProjId int, IsActive boolean NOT NULL,
						Colour int NOT NULL, DateCreated timestamp DEFAULT localtimestamp);
					CREATE OR REPLACE FUNCTION dbo.sp_OrmTest_Count(p_Name text, INOUT p_retval int) LANGUAGE sql
						AS $$ SELECT count(*)::int FROM dbo.OrmTestItems WHERE Name = p_Name $$;
					CREATE OR REPLACE FUNCTION dbo.sp_OrmTest_List(p_ProjId int) RETURNS SETOF dbo.OrmTestItems LANGUAGE sql
						AS $$ SELECT * FROM dbo.OrmTestItems WHERE ProjId = p_ProjId ORDER BY ItemId $$;");

				var a = new TableItem { Name = "Alpha", ProjId = 3, IsActive = true, Colour = 1 };
				db.Insert(a);
				Assert.True(db.GetLastInsertId() > 0);
				db.InsertAll(new[] { new TableItem { Name = "beta", ProjId = 3, Colour = 2 }, new TableItem { Name = "gamma", Colour = 2 } });
				var read = db.GetById<TableItem>(a.Id);
				Assert.Equal("Alpha", read.Name);
				Assert.NotNull(read.DateCreated);
				read.Name = "alpha";
				db.Update(read);

				var q = OrmLiteConfig.DialectProvider.ExpressionVisitor<TableItem>().Where(x => x.ProjId == 3 && x.Name.StartsWith("A")).OrderByDescending(x => x.Id);
				q.Rows = 1;
				Assert.Equal("alpha", db.Select(q).Single().Name);
				Assert.Equal(2, db.Count<TableItem>(x => x.Colour == (int)Colour.Blue));
				Assert.Contains("\"ormtestitems\"", db.GetLastSql());

				Assert.Equal(new[] { "beta" }, db.SqlList<string>("SELECT TOP 1 [Name] FROM OrmTestItems WHERE Name LIKE 'B%' AND DateDiff(n, DateCreated, getdate()) < 5 ORDER BY [ItemId]"));

				var cmd = (DbCommand)db.CreateCommand();
				cmd.CommandText = "dbo.sp_OrmTest_Count";
				cmd.CommandType = CommandType.StoredProcedure;
				cmd.Parameters.Add(cmd.CreateNewParameter("Name", "beta", ParameterDirection.Input, DbType.String));
				cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
				new OrmLiteSPStatement(cmd).ExecuteNonQuery();
				Assert.Equal(1, Convert.ToInt32(cmd.Parameters["retval"].Value));

				cmd.CommandText = "dbo.sp_OrmTest_List";
				cmd.Parameters.Clear();
				cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", 3, ParameterDirection.Input, DbType.Int32));
				Assert.Equal(2, cmd.ExecuteReader().ConvertToList<TableItem>().Count);
				Assert.Equal("beta", db.SqlList<TableItem>("EXEC dbo.sp_OrmTest_List @ProjId = '3'")[1].Name);

				using (db.BeginTransaction(IsolationLevel.ReadUncommitted))
				{
					db.Delete<TableItem>(x => x.ProjId == null);
					Assert.Equal(2, db.Select<TableItem>(x => x.Id > 0).Count);
				}
				Assert.Equal(3L, db.Count<TableItem>(x => true));
			}
		}
	}
}
