// Stands in for ServiceStack.OrmLite v3 (not served): the reader of a command with T-SQL text. SQL Server names a
// result's columns as the query writes them ("... GETDATE() as LocalDate" gives LocalDate); PostgreSQL folds unquoted
// names to lower case. The reader gives each folded name back as the command's text writes it
// (TSqlTranslator.WrittenNames), in GetName, GetOrdinal and the schema table; the rest is Npgsql's reader.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;

namespace ServiceStack.OrmLite
{
	public class OrmLiteDataReader : DbDataReader
	{
		private readonly DbDataReader _inner;
		private readonly Dictionary<string, string> _written;

		public OrmLiteDataReader(DbDataReader inner, string tSql)
		{
			_inner = inner;
			_written = TSqlTranslator.WrittenNames(tSql);
		}

		private string Written(string name)
		{
			string written;
			return name != null && _written.TryGetValue(name, out written) ? written : name;
		}

		public override string GetName(int ordinal)
		{
			return Written(_inner.GetName(ordinal));
		}

		public override int GetOrdinal(string name)
		{
			for (var i = 0; i < FieldCount; i++)
			{
				if (string.Equals(GetName(i), name, StringComparison.Ordinal))
					return i;
			}
			return _inner.GetOrdinal(name);
		}

		public override DataTable GetSchemaTable()
		{
			var table = _inner.GetSchemaTable();
			if (table != null && table.Columns.Contains("ColumnName"))
			{
				foreach (DataRow row in table.Rows)
				{
					var name = row["ColumnName"] as string;
					if (name != null)
						row["ColumnName"] = Written(name);
				}
			}
			return table;
		}

		public override object this[int ordinal] { get { return _inner[ordinal]; } }
		public override object this[string name] { get { return _inner[GetOrdinal(name)]; } }
		public override int Depth { get { return _inner.Depth; } }
		public override int FieldCount { get { return _inner.FieldCount; } }
		public override bool HasRows { get { return _inner.HasRows; } }
		public override bool IsClosed { get { return _inner.IsClosed; } }
		public override int RecordsAffected { get { return _inner.RecordsAffected; } }
		public override bool GetBoolean(int ordinal) { return _inner.GetBoolean(ordinal); }
		public override byte GetByte(int ordinal) { return _inner.GetByte(ordinal); }
		public override long GetBytes(int ordinal, long dataOffset, byte[] buffer, int bufferOffset, int length) { return _inner.GetBytes(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override char GetChar(int ordinal) { return _inner.GetChar(ordinal); }
		public override long GetChars(int ordinal, long dataOffset, char[] buffer, int bufferOffset, int length) { return _inner.GetChars(ordinal, dataOffset, buffer, bufferOffset, length); }
		public override string GetDataTypeName(int ordinal) { return _inner.GetDataTypeName(ordinal); }
		public override DateTime GetDateTime(int ordinal) { return _inner.GetDateTime(ordinal); }
		public override decimal GetDecimal(int ordinal) { return _inner.GetDecimal(ordinal); }
		public override double GetDouble(int ordinal) { return _inner.GetDouble(ordinal); }
		public override IEnumerator GetEnumerator() { return new DbEnumerator(this); }
		public override Type GetFieldType(int ordinal) { return _inner.GetFieldType(ordinal); }
		public override float GetFloat(int ordinal) { return _inner.GetFloat(ordinal); }
		public override Guid GetGuid(int ordinal) { return _inner.GetGuid(ordinal); }
		public override short GetInt16(int ordinal) { return _inner.GetInt16(ordinal); }
		public override int GetInt32(int ordinal) { return _inner.GetInt32(ordinal); }
		public override long GetInt64(int ordinal) { return _inner.GetInt64(ordinal); }
		public override string GetString(int ordinal) { return _inner.GetString(ordinal); }
		public override object GetValue(int ordinal) { return _inner.GetValue(ordinal); }
		public override int GetValues(object[] values) { return _inner.GetValues(values); }
		public override bool IsDBNull(int ordinal) { return _inner.IsDBNull(ordinal); }
		public override bool NextResult() { return _inner.NextResult(); }
		public override bool Read() { return _inner.Read(); }
		public override void Close() { _inner.Close(); }

		protected override void Dispose(bool disposing)
		{
			if (disposing)
				_inner.Dispose();
			base.Dispose(disposing);
		}
	}
}
