using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ADODB;
using Microsoft.VisualBasic;

namespace lormeTro
{
	/// <summary>The choice lists of the product (table Validations): a list's values are the rows of its ValidationType in a project.</summary>
	public class LookUps
	{
		/// <summary>The choice lists (Code, Description) of the entity's fields in the session's project.</summary>
		public Recordset LoadDistinctByEntity(object Session, string EntityCode, string FormName)
		{
			return Db.Query(SessionValues.AppCode(Session), "SELECT code, description FROM dbo.sp_Get_LookUpsDistinctByEntity(@p0, @p1, @p2, @p3)",
				SessionValues.AppCode(Session), SessionValues.Int(Session, "ProjId"), EntityCode ?? "", FormName ?? "");
		}

		/// <summary>The dropdown SQL of a list, as the grids keep it (&amp;ProjId and &amp;AppCode stand for the session's).</summary>
		public string BuildLookupSQL(object Session, string ValidationType)
		{
			return "SELECT Code, SortOrder FROM Validations WHERE ValidationType = '" + (ValidationType ?? "").Replace("'", "''") +
				"' AND ProjId = &ProjId AND AppCode = &AppCode ORDER BY SortOrder, Code";
		}

		/// <summary>The values (the first field) that a dropdown SQL reads, one a line.</summary>
		public string DisplayListOfValues(object Session, string DropDownSQL)
		{
			var sql = Regex.Replace(Regex.Replace(DropDownSQL ?? "", "&ProjId", "@p0", RegexOptions.IgnoreCase), "&AppCode", "@p1", RegexOptions.IgnoreCase);
			var values = new List<string>();
			for (var rs = Db.Query(SessionValues.AppCode(Session), Db.Sql(sql), SessionValues.Int(Session, "ProjId"), SessionValues.AppCode(Session)); !rs.EOF; rs.MoveNext())
				values.Add(Convert.ToString(rs[0].Value));
			return string.Join("\n", values);
		}

		/// <summary>The values of a list given one a line.</summary>
		public Collection ConvertListToCollection(object Session, string List)
		{
			var values = new Collection();
			foreach (var value in (List ?? "").Replace("\r\n", "\n").Split('\n'))
				values.Add(value);
			return values;
		}

		/// <summary>The list of the project gets the values of the collection, in their order (or by name when sorted), and its description;
		/// returns its dropdown SQL.</summary>
		public string ConvertListToDropDownSQL(object Session, Collection Values, string ValidationType, string AppCode, string Description, int ProjId, bool SortValues)
		{
			var values = Values.Cast<object>().Select(Convert.ToString).ToArray();
			if (SortValues)
				values = values.OrderBy(v => v, StringComparer.OrdinalIgnoreCase).ToArray();
			Db.Execute(AppCode, "SELECT dbo.sp_Set_LookUpValues(@p0, @p1, @p2, @p3, @p4, @p5, @p6)", AppCode, ProjId, ValidationType ?? "", Description ?? "", values, SortValues,
				SessionValues.Int(Session, "UserId"));
			return BuildLookupSQL(Session, ValidationType);
		}
	}
}
