// Stands in for the Recordset, Fields and Field objects of Microsoft ActiveX Data Objects (ADODB, COM).
// No COM here: a disconnected recordset over rows already read, with the members its callers use (EOF/BOF, MoveFirst,
// MoveNext, Fields and the default Fields(name or index), RecordCount, PageSize, AbsolutePage, Filter, AddNew, Update).
// Member names are matched without regard to case, as COM late binding does (rs.Eof, Fields("x").value).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Dynamic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;

namespace ADODB
{
	public enum LockTypeEnum
	{
		adLockReadOnly = 1,
		adLockPessimistic = 2,
		adLockOptimistic = 3,
		adLockBatchOptimistic = 4
	}

	/// <summary>Late-bound members of any case reach the members of the same name (COM's IDispatch ignores case).</summary>
	public abstract class CaseInsensitiveObject : DynamicObject
	{
		private PropertyInfo Property(string name)
		{
			return GetType().GetProperties().FirstOrDefault(p => p.GetIndexParameters().Length == 0 && string.Equals(p.Name, name, StringComparison.OrdinalIgnoreCase));
		}

		public override bool TryGetMember(GetMemberBinder binder, out object result)
		{
			var property = Property(binder.Name);
			result = property == null ? null : property.GetValue(this, null);
			return property != null;
		}

		public override bool TrySetMember(SetMemberBinder binder, object value)
		{
			var property = Property(binder.Name);
			if (property == null)
				return false;
			property.SetValue(this, value, null);
			return true;
		}

		public override bool TryInvokeMember(InvokeMemberBinder binder, object[] args, out object result)
		{
			var method = GetType().GetMethods().FirstOrDefault(m => string.Equals(m.Name, binder.Name, StringComparison.OrdinalIgnoreCase) && m.GetParameters().Length == args.Length);
			if (method == null && args.Length == 1 && Property(binder.Name) != null)
			{
				// A collection called with an index reaches its default member: rs.Fields("Name") is rs.Fields["Name"].
				var collection = Property(binder.Name).GetValue(this, null);
				var item = collection.GetType().GetProperty("Item");
				result = item == null ? null : item.GetValue(collection, args);
				return item != null;
			}
			result = method == null ? null : method.Invoke(this, args);
			return method != null;
		}
	}

	public class Field : CaseInsensitiveObject
	{
		private readonly Recordset _recordset;
		private readonly int _index;

		internal Field(Recordset recordset, int index)
		{
			_recordset = recordset;
			_index = index;
		}

		public string Name
		{
			get { return _recordset.Names[_index]; }
		}

		/// <summary>The value in the current row; DBNull when the column holds no value.</summary>
		public object Value
		{
			get { return _recordset.CurrentRow[_index] ?? DBNull.Value; }
			set { _recordset.CurrentRow[_index] = value ?? DBNull.Value; _recordset.Changed.Add(_index); }
		}

		public override string ToString()
		{
			return Convert.ToString(Value, CultureInfo.InvariantCulture);
		}
	}

	public class Fields : CaseInsensitiveObject, IEnumerable
	{
		private readonly Recordset _recordset;

		internal Fields(Recordset recordset)
		{
			_recordset = recordset;
		}

		public int Count
		{
			get { return _recordset.Names.Count; }
		}

		/// <summary>A field by name (without regard to case) or by position. An updatable recordset takes a field of a new
		/// name as an appended one, as Fields.Append does; a read-only one throws ADO's "Item cannot be found".</summary>
		public Field this[object index]
		{
			get
			{
				int i;
				var name = index as string;
				if (name == null)
					i = Convert.ToInt32(index, CultureInfo.InvariantCulture);
				else
				{
					i = _recordset.Names.FindIndex(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase));
					if (i < 0 && _recordset.LockType != LockTypeEnum.adLockReadOnly)
						i = Append(name, null);
				}
				if (i < 0 || i >= _recordset.Names.Count)
					throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + index);
				return new Field(_recordset, i);
			}
		}

		public int Append(string name, object value)
		{
			_recordset.Names.Add(name);
			foreach (var row in _recordset.AllRows)
				Array.Resize(ref row.Values, _recordset.Names.Count);
			return _recordset.Names.Count - 1;
		}

		public IEnumerator GetEnumerator()
		{
			for (int i = 0; i < _recordset.Names.Count; i++)
				yield return new Field(_recordset, i);
		}
	}

	public class Row
	{
		public object[] Values;
	}

	public class Recordset : CaseInsensitiveObject, IEnumerable
	{
		internal readonly List<string> Names;
		internal readonly List<Row> AllRows;
		internal readonly HashSet<int> Changed = new HashSet<int>();
		private List<Row> _view;
		private int _position;
		private string _filter = "";
		private int _pageSize = 10;

		public Recordset(IEnumerable<string> names, IEnumerable<object[]> rows, LockTypeEnum lockType = LockTypeEnum.adLockReadOnly)
		{
			Names = names.ToList();
			AllRows = rows.Select(r => new Row { Values = r }).ToList();
			LockType = lockType;
			_view = AllRows;
		}

		public LockTypeEnum LockType { get; set; }

		internal object[] CurrentRow
		{
			get
			{
				if (EOF || BOF)
					throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted. Requested operation requires a current record.");
				return _view[_position].Values;
			}
		}

		/// <summary>The names of the fields whose values were set since the recordset was read.</summary>
		public IEnumerable<string> ChangedNames
		{
			get { return Changed.Select(i => Names[i]); }
		}

		public Fields Fields
		{
			get { return new Fields(this); }
		}

		public Field this[object index]
		{
			get { return Fields[index]; }
		}

		public bool EOF
		{
			get { return _position >= _view.Count; }
		}

		public bool BOF
		{
			get { return _position < 0 || _view.Count == 0; }
		}

		public int RecordCount
		{
			get { return _view.Count; }
		}

		public int PageSize
		{
			get { return _pageSize; }
			set { _pageSize = value; }
		}

		public int PageCount
		{
			get { return _pageSize <= 0 ? 0 : (_view.Count + _pageSize - 1) / _pageSize; }
		}

		/// <summary>Moves to the first record of the page (pages of PageSize records, from 1).</summary>
		public int AbsolutePage
		{
			get { return _pageSize <= 0 || EOF ? -3 : _position / _pageSize + 1; }
			set { _position = Math.Max(0, (value - 1) * _pageSize); }
		}

		public void MoveFirst()
		{
			_position = 0;
		}

		public void MoveNext()
		{
			if (EOF)
				throw new InvalidOperationException("Either BOF or EOF is True, or the current record has been deleted.");
			_position++;
		}

		public void MoveLast()
		{
			_position = Math.Max(0, _view.Count - 1);
		}

		/// <summary>Adds an empty record and makes it the current one.</summary>
		public void AddNew()
		{
			var row = new Row { Values = new object[Names.Count] };
			AllRows.Add(row);
			if (!ReferenceEquals(_view, AllRows))
				_view.Add(row);
			_position = _view.IndexOf(row);
		}

		/// <summary>A disconnected recordset keeps the values set on the current record; its source is written by the
		/// object that handed it out.</summary>
		public void Update()
		{
		}

		public void Close()
		{
		}

		/// <summary>ADO's criteria: clauses "Field op value" (op =, &lt;&gt;, &lt;, &gt;, &lt;=, &gt;=, LIKE with * or %; value a number,
		/// 'text' or #date#) joined by AND and OR (AND binds first). An empty filter shows every record.</summary>
		public object Filter
		{
			get { return _filter; }
			set
			{
				_filter = Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
				var groups = Regex.Split(_filter, @"\s+OR\s+", RegexOptions.IgnoreCase).Select(g => g.Trim()).Where(g => g.Length > 0).ToList();
				_view = groups.Count == 0 ? AllRows : AllRows.Where(row => groups.Any(g => Regex.Split(g, @"\s+AND\s+", RegexOptions.IgnoreCase)
					.Where(c => c.Trim().Trim('(', ')').Length > 0).All(c => Matches(row, c.Trim().Trim('(', ')').Trim())))).ToList();
				_position = 0;
			}
		}

		private bool Matches(Row row, string clause)
		{
			var m = Regex.Match(clause, @"^\[?(\w+)\]?\s*(<>|<=|>=|=|<|>|\s+LIKE\s+)\s*(.+)$", RegexOptions.IgnoreCase);
			if (!m.Success)
				throw new ArgumentException("Arguments are of the wrong type, are out of acceptable range, or are in conflict with one another: " + clause);
			int i = Names.FindIndex(n => string.Equals(n, m.Groups[1].Value, StringComparison.OrdinalIgnoreCase));
			if (i < 0)
				throw new IndexOutOfRangeException("Item cannot be found in the collection corresponding to the requested name or ordinal: " + m.Groups[1].Value);
			var op = m.Groups[2].Value.Trim().ToUpperInvariant();
			var text = m.Groups[3].Value.Trim();
			var value = i < row.Values.Length ? row.Values[i] : null;
			if (value == DBNull.Value)
				value = null;
			if (text.StartsWith("'"))
			{
				text = text.Substring(1, text.Length - 2).Replace("''", "'");
				if (op == "LIKE")
					return value != null && Regex.IsMatch(Convert.ToString(value, CultureInfo.InvariantCulture), "^" + Regex.Escape(text).Replace("\\*", ".*").Replace("%", ".*") + "$", RegexOptions.IgnoreCase);
				return Compare(op, value == null ? null : string.Compare(Convert.ToString(value, CultureInfo.InvariantCulture), text, StringComparison.OrdinalIgnoreCase));
			}
			if (text.StartsWith("#"))
				return Compare(op, value == null ? (int?)null : Convert.ToDateTime(value).CompareTo(DateTime.Parse(text.Trim('#'), CultureInfo.InvariantCulture)));
			if (string.Equals(text, "NULL", StringComparison.OrdinalIgnoreCase))
				return op == "=" ? value == null : value != null;
			return Compare(op, value == null ? (int?)null : Convert.ToDecimal(value, CultureInfo.InvariantCulture).CompareTo(decimal.Parse(text, CultureInfo.InvariantCulture)));
		}

		private static bool Compare(string op, int? c)
		{
			if (c == null)
				return false;
			switch (op)
			{
				case "=": return c == 0;
				case "<>": return c != 0;
				case "<": return c < 0;
				case ">": return c > 0;
				case "<=": return c <= 0;
				default: return c >= 0;
			}
		}

		public IEnumerator GetEnumerator()
		{
			return Fields.GetEnumerator();
		}
	}
}
