using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ADODB;

namespace lormeTro
{
	/// <summary>The classic data object of one table: Load with the product's T-SQL criteria over the table's fields under
	/// their product names, GetForUpdate/Update of a recordset, Delete, GetFieldValue.</summary>
	public abstract class TableObject
	{
		private readonly string _entityName;
		protected readonly string Table;
		protected readonly string KeyColumn;
		private readonly string _names;
		private readonly Dictionary<string, string> _renames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		/// <param name="names">More fields of the entity over the table's row t: "t.column AS Name" (a column under the
		/// product's name, written back to that column) or "(expression) AS Name" (read only).</param>
		protected TableObject(string entityName, string table, string keyColumn, string names = "")
		{
			_entityName = entityName;
			Table = table;
			KeyColumn = keyColumn;
			_names = names;
			foreach (Match m in Regex.Matches(names, @"(?<![\w.(])t\.(\w+)(?:::\w+)? AS (\w+)"))
				_renames[m.Groups[2].Value] = m.Groups[1].Value;
		}

		/// <summary>The rows that a session may read of an entity that has no project of its own: "" for all.</summary>
		protected virtual string Restriction(object session)
		{
			return "";
		}

		/// <summary>The rows the entity reads: its table.</summary>
		protected virtual string Source
		{
			get { return "dbo." + Table; }
		}

		/// <summary>The table's columns (but those that a name of the entity reads in another form) and the entity's names.</summary>
		protected string From
		{
			get
			{
				var aliases = new HashSet<string>(Regex.Matches(_names, @" AS (\w+)").Cast<Match>().Select(m => m.Groups[1].Value), StringComparer.OrdinalIgnoreCase);
				var columns = Db.Columns("", Table).Keys.Where(c => !aliases.Contains(c)).Select(c => "t." + c);
				var select = string.Join(", ", columns) + (_names.Length > 0 ? ", " + _names : "");
				return string.Format("(SELECT {0} FROM {1} t) AS {2}", select, Source, _entityName);
			}
		}

		/// <summary>The rows of the entity that meet the product's criteria, in its order, from row BeginRange to EndRange.</summary>
		protected Recordset Select(object session, string fields, string where, string orderBy, int beginRange, int endRange, string pkName)
		{
			var sql = "SELECT " + (string.IsNullOrEmpty(fields) ? "*" : fields) + " FROM " + From;
			if (!string.IsNullOrEmpty(where))
				sql += " WHERE (" + where + ")";
			var restriction = Restriction(session);
			if (restriction.Length > 0)
				sql += (string.IsNullOrEmpty(where) ? " WHERE " : " AND ") + restriction;
			if (!string.IsNullOrEmpty(orderBy))
				sql += " ORDER BY " + orderBy;
			else if (!string.IsNullOrEmpty(pkName))
				sql += " ORDER BY " + pkName;
			if (endRange > 0)
				sql += string.Format(" LIMIT {0} OFFSET {1}", Math.Max(0, endRange - Math.Max(1, beginRange) + 1), Math.Max(0, beginRange - 1));
			return Db.Query(SessionValues.AppCode(session), Db.Sql(sql));
		}

		/// <summary>The record of the id to change, or for id 0 a new empty record, in an updatable recordset.</summary>
		protected Recordset ForUpdate(object session, int id)
		{
			var rs = Db.Query(SessionValues.AppCode(session), LockTypeEnum.adLockOptimistic, Db.Sql("SELECT * FROM " + From + " WHERE " + KeyColumn + " = @p0"), id);
			if (id == 0)
				rs.AddNew();
			return rs;
		}

		/// <summary>The values of the fields the caller set, by the table's column names.</summary>
		protected Dictionary<string, object> Changes(Recordset rs)
		{
			var values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (var name in rs.ChangedNames)
			{
				string column;
				values[_renames.TryGetValue(name, out column) ? column : name] = rs[name].Value;
			}
			return values;
		}

		/// <summary>Writes the fields set on the record of the recordset to its row.</summary>
		public virtual void Update(object Session, Recordset rs, bool blnSendAlert = true)
		{
			var values = Changes(rs);
			values.Remove(KeyColumn);
			// What the record was made with stays: its creation, and its project when the caller sent none.
			values.Remove("DateCreated");
			values.Remove("CreateUserId");
			foreach (var projectColumn in new[] { "ProjId", "ProjectId" })
			{
				if (values.ContainsKey(projectColumn) && (values[projectColumn] == null || values[projectColumn] == DBNull.Value || Convert.ToInt32(values[projectColumn]) == 0))
					values.Remove(projectColumn);
			}
			values["DateUpdated"] = DateTime.Now;
			values["UpdateUserId"] = SessionValues.Int(Session, "UserId");
			Db.Update(SessionValues.AppCode(Session), Table, KeyColumn, Convert.ToInt32(rs[KeyColumn].Value), values);
		}

		public virtual void Delete(object Session, int ItemId)
		{
			Db.Execute(SessionValues.AppCode(Session), "DELETE FROM dbo." + Table + " WHERE " + KeyColumn + " = @p0", ItemId);
		}

		public string GetFieldValue(int Id, string fieldName, string appCode)
		{
			// A field of the item's project is named Projects.<field>.
			var rs = Db.Query(appCode, Db.Sql("SELECT " + Regex.Replace(fieldName, @"[^\w.]", "") + " FROM " + From + (fieldName.StartsWith("Projects.", StringComparison.OrdinalIgnoreCase) ?
				" JOIN dbo.projects Projects ON Projects.projid = " + _entityName + ".ProjId" : "") + " WHERE " + KeyColumn + " = @p0"), Id);
			return rs.EOF ? "" : Convert.ToString(rs[0].Value);
		}

		/// <summary>Adds a row of the session's project, made by the session's user now.</summary>
		protected int Insert(object session, IDictionary<string, object> values)
		{
			var row = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
			foreach (var pair in values)
			{
				string column;
				row[_renames.TryGetValue(pair.Key, out column) ? column : pair.Key] = pair.Value;
			}
			foreach (var projectColumn in new[] { "ProjId", "ProjectId" })
			{
				if (!row.ContainsKey(projectColumn) || Convert.ToInt32(row[projectColumn] ?? 0) == 0)
					row[projectColumn] = SessionValues.Int(session, "ProjId");
			}
			foreach (var userColumn in new[] { "UpdateUserId", "CreateUserId" })
			{
				if (!row.ContainsKey(userColumn) || Convert.ToInt32(row[userColumn] ?? 0) == 0)
					row[userColumn] = SessionValues.Int(session, "UserId");
			}
			row["DateCreated"] = DateTime.Now;
			row["DateUpdated"] = DateTime.Now;
			return Db.Insert(SessionValues.AppCode(session), Table, KeyColumn, row);
		}
	}

	/// <summary>An object of the product's items: Load(Session, Where, OrderBy ...).</summary>
	public abstract class ItemObject : TableObject
	{
		protected ItemObject(string entityName, string table, string keyColumn, string names = "") : base(entityName, table, keyColumn, names)
		{
		}

		public Recordset Load(object Session, string Where = "", string OrderBy = "", bool CheckSize = false, int BeginRange = 0, int EndRange = 0, string PKName = "",
			string Fields = "*")
		{
			return Select(Session, Fields, Where, OrderBy, BeginRange, EndRange, PKName);
		}
	}

	/// <summary>An object of the product's people, departments and settings: Load(Session, Fields, Where ...).</summary>
	public abstract class ListObject : TableObject
	{
		protected ListObject(string entityName, string table, string keyColumn, string names = "") : base(entityName, table, keyColumn, names)
		{
		}

		public Recordset Load(object Session, string Fields = "*", string Where = "", string OrderBy = "")
		{
			return Select(Session, Fields, Where, OrderBy, 0, 0, "");
		}
	}
}
