using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using ADODB;

namespace lormeTro
{
	public class QuickForms : TableObject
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
			return RunDropDownSQL(Session, sql.Replace("@ProjId", SessionValues.Int(Session, "ProjId").ToString()));
		}
	}

	public class Grids : TableObject
	{
		public Grids() : base("Grids", "grids", "gridid")
		{
		}

		/// <summary>The criteria of the grid rows that hold an item's status.</summary>
		public string GetStatusFilter()
		{
			return "ColName = 'StatusCode'";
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
}
