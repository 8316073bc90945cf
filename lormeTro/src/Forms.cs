using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ADODB;

namespace lormeTro
{
	public class QuickForms : ListObject
	{
		public QuickForms() : base("QuickForms", "quickforms", "formid")
		{
		}

		/// <summary>Runs the product's own SQL of a drop-down (or any query of its forms) for the session's application.</summary>
		public Recordset RunDropDownSQL(object Session, string Sql)
		{
			return Db.Query(SessionValues.AppCode(Session), Db.Sql(Sql));
		}

		/// <summary>The choices of the drop-down of the grid row of the recordset: its DropDownSQL run for the session.</summary>
		public Recordset GetDropDownRecordset(object Session, Recordset rs)
		{
			var sql = Convert.ToString(rs["DropDownSQL"].Value);
			if (string.IsNullOrEmpty(sql))
				sql = "SELECT code AS Code, description AS Description FROM dbo.validations WHERE appcode = '" + SessionValues.AppCode(Session).Replace("'", "''") +
					"' AND validationtype = '" + Convert.ToString(rs["ListTypeCode"].Value).Replace("'", "''") + "' AND isactive = 'Y' ORDER BY sortorder, code";
			// &Name stands for the session's value of Name (a number as it is, text quoted).
			sql = System.Text.RegularExpressions.Regex.Replace(sql, @"&(\w+)", m =>
			{
				var value = Convert.ToString(SessionValues.Get(Session, m.Groups[1].Value)) ?? "";
				int number;
				return int.TryParse(value, out number) ? value : "'" + value.Replace("'", "''") + "'";
			});
			return RunDropDownSQL(Session, sql);
		}
	}

	/// <summary>The grid (field) rows of the forms. A project without rows of its own for a form has the template's
	/// (project 0) rows.</summary>
	public class Grids
	{
		private readonly GridRows _rows = new GridRows();

		public Recordset Load(object Session, string Where = "", string OrderBy = "ColNbr", string Fields = "*")
		{
			return _rows.Load(Session, Where, OrderBy, Fields: Fields);
		}

		/// <summary>The criteria of the grid rows that hold an item's status.</summary>
		public string GetStatusFilter()
		{
			return "ColName = 'StatusCode'";
		}

		private class GridRows : ItemObject
		{
			public GridRows() : base("Grids", "grids", "gridid")
			{
			}

			protected override string Source
			{
				get
				{
					var columns = string.Join(", ", Db.Columns("", "grids").Keys.Where(c => c != "projid").Select(c => "t." + c));
					return "(SELECT " + columns + ", t.projid FROM dbo.grids t UNION ALL SELECT " + columns + ", p.projid FROM dbo.grids t JOIN dbo.projects p " +
						"ON t.projid = 0 WHERE NOT EXISTS (SELECT 1 FROM dbo.grids o WHERE o.projid = p.projid AND o.formname = t.formname))";
				}
			}
		}
	}

	/// <summary>Edit locks of items: the product keeps none (its SOAP API answers every lock check with false, welvoDor.Service
	/// LocksService), so no item is locked.</summary>
	public class Locks
	{
		public bool CheckLock(object Session, string EntityCode, int FKId)
		{
			return false;
		}
	}
}

namespace psProducts
{
	/// <summary>The quick-form checks of the web forms.</summary>
	public class psCommonWebQF
	{
		/// <summary>The fields that the form's grid marks as required (its rows of the session's project, else the
		/// template's) must hold a value; else the COM error 1000 with the field's caption.</summary>
		public void ValidateQFFieldsRS(object Session, Recordset rs, object FormName)
		{
			var appCode = lormeTro.SessionValues.AppCode(Session);
			var projId = lormeTro.SessionValues.Int(Session, "ProjId");
			var grid = lormeTro.Db.Query(appCode, "SELECT colname, colcaption FROM dbo.grids WHERE formname = @p0 AND COALESCE(userid, 0) = 0 AND isrequired = 'Y' " +
				"AND projid = (SELECT COALESCE(max(projid), 0) FROM dbo.grids WHERE formname = @p0 AND projid IN (0, @p1))", Convert.ToString(FormName), projId);
			var names = new HashSet<string>(rs.Fields.Cast<Field>().Select(f => f.Name), StringComparer.OrdinalIgnoreCase);
			while (!grid.EOF)
			{
				var name = Convert.ToString(grid["ColName"].Value);
				if (names.Contains(name))
				{
					var value = rs[name].Value;
					if (value == null || value == DBNull.Value || Convert.ToString(value).Trim().Length == 0)
						throw new COMException(Convert.ToString(grid["ColCaption"].Value) + " is required.", unchecked((int)0x800A03E8));
				}
				grid.MoveNext();
			}
		}
	}

	/// <summary>The web forms' script helpers.</summary>
	public class psCommonWebJS
	{
		/// <summary>The choices of a field's drop-down (its grid row's DropDownSQL, else the lookup list of its
		/// ListTypeCode): code and text, in order.</summary>
		public Scripting.Dictionary GetComboBoxValuesAsDictionary(object Session, string ColName, string FormName)
		{
			var grid = new lormeTro.Grids().Load(Session, "FormName = '" + (FormName ?? "").Replace("'", "''") + "' AND ColName = '" + (ColName ?? "").Replace("'", "''") +
				"' AND UserId = 0 AND ProjId = " + lormeTro.SessionValues.Int(Session, "ProjId"));
			var values = new Scripting.Dictionary();
			if (grid.EOF)
				return values;
			var rs = new lormeTro.QuickForms().GetDropDownRecordset(Session, grid);
			while (!rs.EOF)
			{
				object key = Convert.ToString(rs[0].Value), text = Convert.ToString(rs[rs.Fields.Count > 1 ? 1 : 0].Value);
				if (values[key] == null)
					values[key] = text;
				rs.MoveNext();
			}
			return values;
		}
	}
}
