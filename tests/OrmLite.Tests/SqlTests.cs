using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Extensions.ExpressionMapping;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using Xunit;

namespace OrmLite.Tests
{
	public enum Colour { Red = 1, Blue = 2 }

	[Schema("dbo"), Alias("OrmTestItems")]
	public class TableItem
	{
		[AutoIncrement, PrimaryKey, Alias("ItemId")] public int Id { get; set; }
		public string Name { get; set; }
		public int? ProjId { get; set; }
		public bool IsActive { get; set; }
		public int Colour { get; set; }
		[Compute] public DateTime? DateCreated { get; set; }
		[Ignore] public string Extra { get; set; }
	}

	public class Item
	{
		public int Id { get; set; }
		public string Title { get; set; }
		public int ProjectId { get; set; }
		public bool Active { get; set; }
	}

	public class SqlTests
	{
		private class Holder { public int Value = 7; }

		private static string Where(Expression<Func<TableItem, bool>> e)
		{
			var v = SqlServerDialect.Provider.ExpressionVisitor<TableItem>();
			v.WhereStatementWithoutWhereString = true;
			return v.Where(e).WhereExpression;
		}

		[Fact]
		public void Comparisons_nulls_and_logic()
		{
			int? none = null;
			Assert.Equal("(\"projid\" = 5)", Where(x => x.ProjId == 5));
			Assert.Equal("(\"itemid\" <> 5)", Where(x => x.Id != 5));
			Assert.Equal("((\"itemid\" > 1) AND (\"itemid\" <= 9))", Where(x => x.Id > 1 && x.Id <= 9));
			Assert.Equal("((\"itemid\" < 1) OR (\"itemid\" >= 9))", Where(x => x.Id < 1 || x.Id >= 9));
			Assert.Equal("(\"projid\" IS NULL)", Where(x => x.ProjId == null));
			Assert.Equal("(\"projid\" IS NULL)", Where(x => x.ProjId == none));
			Assert.Equal("(\"projid\" IS NOT NULL)", Where(x => x.ProjId.HasValue));
			Assert.Equal("(\"projid\" = 3)", Where(x => x.ProjId.Value == 3));
			Assert.Equal("NOT ((\"itemid\" = 1))", Where(x => !(x.Id == 1)));
		}

		[Fact]
		public void Bools_enums_and_captured_values()
		{
			var h = new Holder();
			var name = "O'Brien";
			Assert.Equal("(\"isactive\" = true)", Where(x => x.IsActive));
			Assert.Equal("NOT ((\"isactive\" = true))", Where(x => !x.IsActive));
			Assert.Equal("(\"isactive\" = false)", Where(x => x.IsActive == false));
			Assert.Equal("(\"colour\" = 2)", Where(x => x.Colour == (int)Colour.Blue));
			Assert.Equal("(\"itemid\" = 7)", Where(x => x.Id == h.Value));
			Assert.Equal("(\"name\" = 'O''Brien')", Where(x => x.Name == name));
			Assert.Equal("(\"name\" = '2')", Where(x => x.Name == Colour.Blue.ToString("d")));
		}

		[Fact]
		public void Lists_and_strings()
		{
			var ids = new List<int> { 1, 2 };
			Assert.Equal("(\"itemid\" IN (1, 2))", Where(x => ids.Contains(x.Id)));
			Assert.Equal("(\"projid\" IN (1, 2))", Where(x => ids.Contains(x.ProjId.Value)));
			Assert.Equal("false", Where(x => new int[0].Contains(x.Id)));
			Assert.Equal("(\"name\" ILIKE '%a\\%b%')", Where(x => x.Name.Contains("a%b")));
			Assert.Equal("(\"name\" ILIKE 'ab%')", Where(x => x.Name.StartsWith("ab")));
			Assert.Equal("(\"name\" ILIKE '%ab')", Where(x => x.Name.EndsWith("ab")));
			Assert.Equal("(lower(\"name\") = 'ab')", Where(x => x.Name.ToLower() == "ab"));
			Assert.Equal("(upper(\"name\") = 'AB')", Where(x => x.Name.ToUpper() == "AB"));
			Assert.Equal("(substring(\"name\" from (1 + 1) for 2) = 'ab')", Where(x => x.Name.Substring(1, 2) == "ab"));
			Assert.Equal("(CAST(\"itemid\" AS text) = '5')", Where(x => x.Id.ToString() == "5"));
		}

		[Fact]
		public void Sql_markers_select_order_and_paging()
		{
			Assert.Equal("(a = 1)", Where(x => Sql.CustomWhere("a = 1")));
			Assert.Equal("(\"itemid\" IN (SELECT 1))", Where(x => Sql.CustomIn(x.Id, "SELECT 1")));
			var v = SqlServerDialect.Provider.ExpressionVisitor<TableItem>();
			v.Where(x => x.ProjId == 1).And(x => x.IsActive).And(null);
			v.OrderByNumeric(x => (object)x.Name).ThenByDescending(x => x.Id);
			v.Rows = 10;
			v.Skip = 20;
			Assert.Equal("SELECT \"itemid\", \"name\", \"projid\", \"isactive\", \"colour\", \"datecreated\" \nFROM \"dbo\".\"ormtestitems\" \n"
				+ "WHERE ((\"projid\" = 1)) AND ((\"isactive\" = true)) \nORDER BY dbo.try_cast_numeric(CAST(\"name\" AS text)) ASC, \"itemid\" DESC \nLIMIT 10 OFFSET 20", v.ToSelectStatement());
			Assert.Equal("SELECT COUNT(*) FROM \"dbo\".\"ormtestitems\" \nWHERE ((\"projid\" = 1)) AND ((\"isactive\" = true))", v.ToCountStatement());
			var max = SqlServerDialect.Provider.ExpressionVisitor<TableItem>().Select(x => Sql.Max(x.Id));
			Assert.StartsWith("SELECT MAX(\"itemid\") \nFROM", max.ToSelectStatement());
		}

		[Fact]
		public void TSql_is_rewritten()
		{
			Assert.Equal("SELECT * FROM VersionLogs ORDER BY Major DESC LIMIT 1", TSqlTranslator.Translate("SELECT TOP 1 * FROM VersionLogs ORDER BY Major DESC"));
			Assert.Equal("SELECT a FROM t WHERE x IN (SELECT id FROM u LIMIT 5) AND \"projid\"=1",
				TSqlTranslator.Translate("SELECT a FROM t WHERE x IN (SELECT TOP 5 id FROM u) AND [ProjId]=1"));
			Assert.Equal("SELECT isnull(CAST(x as text),'') FROM t WITH ILIKE 'a%'", TSqlTranslator.Translate("SELECT ISNULL(CAST(x as varchar(MAX)),'') FROM t WITH LIKE 'a%'").Replace("ISNULL", "isnull"));
			Assert.Equal("SELECT datediff('n', getutcdate(), getdate())", TSqlTranslator.Translate("SELECT DateDiff(n,getutcdate(),getdate())"));
			Assert.Equal("CAST(dateadd('hh', 2, d) AS date) >= '01/31/2020'", TSqlTranslator.Translate("CONVERT(date, DateAdd(hh, 2, d), 101) >= CONVERT(varchar, '01/31/2020', 101)"));
			Assert.Equal("SELECT * FROM t  WHERE a = 1; SELECT scope_identity()", TSqlTranslator.Translate("SELECT * FROM t WITH (NOLOCK) WHERE a = 1; SELECT @@IDENTITY"));
			Assert.Equal("SELECT * FROM dbo.sp_Get_X(p_AppCode => 'a''b', p_ProjId => NULL)", TSqlTranslator.Translate("EXEC dbo.sp_Get_X @AppCode = 'a''b', @ProjId = ''"));
		}

		[Fact]
		public void Connection_string_and_procedure_call()
		{
			var cs = PostgreSqlConnectionString.FromSqlServer("Data Source=127.0.0.1\\SQLEXPRESS,1433;Initial Catalog=qa;User ID=u;Password=p;Integrated Security=False;Application Name=Web");
			Assert.Equal("database=qa;username=u;password=p;application name=web;host=127.0.0.1;search path=dbo,public", cs.ToLowerInvariant().Replace("\"", ""));
			var cmd = new Npgsql.NpgsqlCommand();
			cmd.Parameters.AddWithValue("AppCode", "x");
			cmd.Parameters.Add(new Npgsql.NpgsqlParameter("retval", (object)0) { Direction = System.Data.ParameterDirection.InputOutput });
			Assert.Equal("SELECT * FROM dbo.sp_X(p_AppCode => @AppCode, p_retval => @retval)", OrmLiteDbCommand.StoredProcedureCall("dbo.sp_X", cmd.Parameters.Cast<Npgsql.NpgsqlParameter>()));
		}

		[Fact]
		public void Expressions_map_through_type_maps()
		{
			var mapper = new MapperConfiguration(cfg =>
			{
				cfg.AddExpressionMapping();
				cfg.CreateMap<TableItem, Item>().ForMember(d => d.Title, o => o.MapFrom(s => s.Name))
					.ForMember(d => d.ProjectId, o => o.MapFrom(s => (int)s.ProjId)).ForMember(d => d.Active, o => o.MapFrom(s => s.IsActive));
			}).CreateMapper();
			Expression<Func<Item, bool>> domain = x => x.Title.StartsWith("a") && x.ProjectId == 3 && x.Active;
			var db = mapper.Map<Expression<Func<Item, bool>>, Expression<Func<TableItem, bool>>>(domain);
			Assert.Equal("(((\"name\" ILIKE 'a%') AND (\"projid\" = 3)) AND (\"isactive\" = true))", Where(db));
			Expression<Func<Item, object>> key = x => x.Id;
			Assert.Equal("x => Convert(x.Id, Object)", mapper.Map<Expression<Func<Item, object>>, Expression<Func<TableItem, object>>>(key).ToString());
		}
	}
}
