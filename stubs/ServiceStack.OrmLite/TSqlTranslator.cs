// Stands in for the SQL Server side of ServiceStack.OrmLite v3 (not served): rewrites the T-SQL syntax that the code's
// own SQL strings use and PostgreSQL lacks. Only syntax is rewritten; T-SQL functions (getdate(), getutcdate(),
// isnull(a,b), len(), dbo.ConvertSeconds, dbo.StripHtmlTags, dateadd/datediff/datepart, scope_identity()) are
// functions of the same names in db/000_schema.sql.
//   [Name], "Name"             -> "name" (names are lower case in the database, see SqlServerOrmLiteDialectProvider)
//   SELECT [DISTINCT] TOP n ... -> SELECT [DISTINCT] ... LIMIT n (at the end of that SELECT); TOP n PERCENT is dropped
//   varchar(MAX), nvarchar(max) -> text; varbinary(max), image -> bytea; nvarchar/nchar -> varchar/char;
//   datetime/datetime2/smalldatetime -> timestamp, uniqueidentifier -> uuid, tinyint -> smallint (as types)
//   CONVERT(type, expr[, style]) -> CAST(expr AS type); CONVERT(varchar, 'literal', style) -> 'literal'
//   DATEDIFF(n, a, b), DATEADD(hh, n, d), DATEPART(dw, d), DATENAME(...) -> the date part as a string literal
//   LIKE -> ILIKE (SQL Server's collation compares without case); WITH (NOLOCK) / (NOLOCK) -> dropped
//   @@IDENTITY -> scope_identity(); EXEC name @a = v, ... -> SELECT * FROM name(p_a => v, ...) (see OrmLiteDbConnection)
// String concatenation with + is left to the text + text operator in db/000_schema.sql.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace ServiceStack.OrmLite
{
	public static class TSqlTranslator
	{
		private static readonly ConcurrentDictionary<string, string> Cache = new ConcurrentDictionary<string, string>();

		private enum Kind { Space, Comment, Str, Ident, Word, Param, Num, Sym }

		private class Tok
		{
			public Kind Kind;
			public string Text;
			public string Written;

			public bool Is(string word)
			{
				return Kind == Kind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
			}

			public bool IsSym(string s)
			{
				return Kind == Kind.Sym && Text == s;
			}
		}

		private static readonly Dictionary<string, string> TypeNames = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase)
		{
			{ "datetime", "timestamp" }, { "datetime2", "timestamp" }, { "smalldatetime", "timestamp" },
			{ "nvarchar", "varchar" }, { "nchar", "char" }, { "ntext", "text" }, { "uniqueidentifier", "uuid" },
			{ "tinyint", "smallint" }, { "image", "bytea" }, { "varbinary", "bytea" }, { "money", "numeric" }, { "bit", "boolean" }
		};

		private static readonly HashSet<string> DateFunctions = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "datediff", "dateadd", "datepart", "datename", "datediff_big" };

		public static string Translate(string sql)
		{
			if (string.IsNullOrEmpty(sql))
				return sql;
			if (Cache.Count > 20000)
				Cache.Clear();
			return Cache.GetOrAdd(sql, s =>
			{
				var toks = Tokenize(s);
				var first = toks.FirstOrDefault(t => t.Kind != Kind.Space && t.Kind != Kind.Comment);
				if (first != null && (first.Is("EXEC") || first.Is("EXECUTE")))
					return Exec(toks, toks.IndexOf(first) + 1);
				return Emit(toks);
			});
		}

		/// <summary>
		/// The names as the T-SQL text writes them, by their lower case: PostgreSQL folds the unquoted names of a result's
		/// columns to lower case where SQL Server keeps them as written (an alias after AS first, else the first use).
		/// </summary>
		public static Dictionary<string, string> WrittenNames(string sql)
		{
			var names = new Dictionary<string, string>();
			if (string.IsNullOrEmpty(sql))
				return names;
			var toks = Tokenize(sql);
			for (var i = 0; i < toks.Count; i++)
			{
				var tok = toks[i];
				var written = tok.Kind == Kind.Word ? tok.Text : tok.Written;
				if (written == null)
					continue;
				var p = Prev(toks, i);
				if (p >= 0 && toks[p].Is("AS"))
					names[written.ToLowerInvariant()] = written;
				else if (!names.ContainsKey(written.ToLowerInvariant()))
					names.Add(written.ToLowerInvariant(), written);
			}
			return names;
		}

		private static List<Tok> Tokenize(string s)
		{
			var list = new List<Tok>();
			var i = 0;
			while (i < s.Length)
			{
				var c = s[i];
				var start = i;
				Kind kind;
				if (char.IsWhiteSpace(c))
				{
					while (i < s.Length && char.IsWhiteSpace(s[i])) i++;
					kind = Kind.Space;
				}
				else if (c == '-' && i + 1 < s.Length && s[i + 1] == '-')
				{
					while (i < s.Length && s[i] != '\n') i++;
					kind = Kind.Comment;
				}
				else if (c == '/' && i + 1 < s.Length && s[i + 1] == '*')
				{
					var end = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = end < 0 ? s.Length : end + 2;
					kind = Kind.Comment;
				}
				else if (c == '\'')
				{
					i++;
					while (i < s.Length)
					{
						if (s[i] == '\'' && i + 1 < s.Length && s[i + 1] == '\'') i += 2;
						else if (s[i] == '\'') { i++; break; }
						else i++;
					}
					kind = Kind.Str;
				}
				else if (c == '"' || c == '[')
				{
					var close = c == '"' ? '"' : ']';
					var sb = new StringBuilder();
					i++;
					while (i < s.Length)
					{
						if (s[i] == close && i + 1 < s.Length && s[i + 1] == close) { sb.Append(close); i += 2; }
						else if (s[i] == close) { i++; break; }
						else sb.Append(s[i++]);
					}
					list.Add(new Tok { Kind = Kind.Ident, Text = "\"" + sb.ToString().ToLowerInvariant().Replace("\"", "\"\"") + "\"", Written = sb.ToString() });
					continue;
				}
				else if (c == '@')
				{
					i++;
					while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '@' || s[i] == '#' || s[i] == '$')) i++;
					kind = Kind.Param;
				}
				else if (char.IsLetter(c) || c == '_' || c == '#')
				{
					while (i < s.Length && (char.IsLetterOrDigit(s[i]) || s[i] == '_' || s[i] == '#' || s[i] == '$')) i++;
					kind = Kind.Word;
				}
				else if (char.IsDigit(c))
				{
					while (i < s.Length && (char.IsDigit(s[i]) || s[i] == '.')) i++;
					kind = Kind.Num;
				}
				else
				{
					i++;
					if ((c == '<' || c == '>' || c == '!' || c == ':') && i < s.Length && (s[i] == '=' || s[i] == '>' || s[i] == ':')) i++;
					kind = Kind.Sym;
				}
				list.Add(new Tok { Kind = kind, Text = s.Substring(start, i - start) });
			}
			return list;
		}

		private static int Next(List<Tok> t, int i)
		{
			while (i < t.Count && (t[i].Kind == Kind.Space || t[i].Kind == Kind.Comment)) i++;
			return i;
		}

		private static int Prev(List<Tok> t, int i)
		{
			i--;
			while (i >= 0 && (t[i].Kind == Kind.Space || t[i].Kind == Kind.Comment)) i--;
			return i;
		}

		/// <summary>Index of the ')' that closes the '(' at open.</summary>
		private static int Close(List<Tok> t, int open)
		{
			var depth = 0;
			for (var i = open; i < t.Count; i++)
			{
				if (t[i].IsSym("(")) depth++;
				else if (t[i].IsSym(")") && --depth == 0) return i;
			}
			return t.Count;
		}

		/// <summary>Top-level comma-separated pieces of t[from..to).</summary>
		private static List<List<Tok>> Split(List<Tok> t, int from, int to)
		{
			var parts = new List<List<Tok>> { new List<Tok>() };
			var depth = 0;
			for (var i = from; i < to; i++)
			{
				if (t[i].IsSym("(")) depth++;
				if (t[i].IsSym(")")) depth--;
				if (depth == 0 && t[i].IsSym(","))
					parts.Add(new List<Tok>());
				else
					parts[parts.Count - 1].Add(t[i]);
			}
			return parts;
		}

		private static string Emit(List<Tok> t)
		{
			var sb = new StringBuilder();
			var depth = 0;
			var limits = new Stack<KeyValuePair<int, string>>();
			for (var i = 0; i < t.Count; i++)
			{
				var tok = t[i];
				if (tok.IsSym("("))
				{
					// (NOLOCK) and WITH (NOLOCK) table hints
					var n = Next(t, i + 1);
					if (n < t.Count && t[n].Is("NOLOCK") && Next(t, n + 1) < t.Count && t[Next(t, n + 1)].IsSym(")"))
					{
						var p = Prev(t, i);
						if (p >= 0 && t[p].Is("WITH"))
							sb.Length -= sb.ToString().Length - sb.ToString().LastIndexOf(t[p].Text, StringComparison.Ordinal);
						i = Next(t, n + 1);
						continue;
					}
					depth++;
					sb.Append(tok.Text);
					continue;
				}
				if (tok.IsSym(")") || tok.IsSym(";"))
				{
					while (limits.Count > 0 && limits.Peek().Key >= depth)
						sb.Append(" LIMIT " + limits.Pop().Value);
					if (tok.IsSym(")")) depth--;
					sb.Append(tok.Text);
					continue;
				}
				if (tok.Kind == Kind.Word)
				{
					var n = Next(t, i + 1);
					var hasParen = n < t.Count && t[n].IsSym("(");
					if (tok.Is("TOP"))
					{
						var p = Prev(t, i);
						if (p >= 0 && (t[p].Is("SELECT") || t[p].Is("DISTINCT") || t[p].Is("ALL")))
						{
							string count;
							int after;
							if (hasParen)
							{
								var close = Close(t, n);
								count = Emit(t.GetRange(n + 1, close - n - 1));
								after = close + 1;
							}
							else
							{
								count = n < t.Count ? t[n].Text : "1";
								after = n + 1;
							}
							var m = Next(t, after);
							if (m < t.Count && t[m].Is("PERCENT"))
								after = m + 1;
							else
								limits.Push(new KeyValuePair<int, string>(depth, count));
							if (after < t.Count && t[after].Kind == Kind.Space)
								after++;
							i = after - 1;
							continue;
						}
					}
					if (hasParen && tok.Is("CONVERT"))
					{
						var close = Close(t, n);
						var args = Split(t, n + 1, close);
						if (args.Count >= 2)
						{
							var type = Emit(args[0]).Trim();
							string mapped;
							if (TypeNames.TryGetValue(type, out mapped))
								type = mapped;
							var value = args[1].Where(x => x.Kind != Kind.Space && x.Kind != Kind.Comment).ToList();
							if (value.Count == 1 && value[0].Kind == Kind.Str && (type.StartsWith("varchar", StringComparison.OrdinalIgnoreCase) || type.StartsWith("char", StringComparison.OrdinalIgnoreCase) || type == "text"))
								sb.Append(value[0].Text);
							else
								sb.Append("CAST(" + Emit(args[1]).Trim() + " AS " + type + ")");
							i = close;
							continue;
						}
					}
					if (hasParen && DateFunctions.Contains(tok.Text))
					{
						var close = Close(t, n);
						var args = Split(t, n + 1, close);
						var part = string.Concat(args[0].Where(x => x.Kind != Kind.Space).Select(x => x.Text)).Trim('\'');
						sb.Append(tok.Text.ToLowerInvariant() + "('" + part.ToLowerInvariant() + "'");
						foreach (var a in args.Skip(1))
							sb.Append(", " + Emit(a).Trim());
						sb.Append(")");
						i = close;
						continue;
					}
					if (hasParen && (tok.Text.Equals("varchar", StringComparison.OrdinalIgnoreCase) || tok.Text.Equals("nvarchar", StringComparison.OrdinalIgnoreCase) || tok.Text.Equals("varbinary", StringComparison.OrdinalIgnoreCase)))
					{
						var close = Close(t, n);
						var inner = t.GetRange(n + 1, close - n - 1).Where(x => x.Kind != Kind.Space).ToList();
						if (inner.Count == 1 && inner[0].Is("MAX"))
						{
							sb.Append(tok.Text.Equals("varbinary", StringComparison.OrdinalIgnoreCase) ? "bytea" : "text");
							i = close;
							continue;
						}
					}
					string pgType;
					if (TypeNames.TryGetValue(tok.Text, out pgType) && IsTypePosition(t, i))
					{
						sb.Append(pgType);
						continue;
					}
					if (tok.Is("LIKE"))
					{
						sb.Append("ILIKE");
						continue;
					}
				}
				if (tok.Kind == Kind.Param && tok.Text.Equals("@@IDENTITY", StringComparison.OrdinalIgnoreCase))
				{
					sb.Append("scope_identity()");
					continue;
				}
				sb.Append(tok.Text);
			}
			while (limits.Count > 0)
				sb.Append(" LIMIT " + limits.Pop().Value);
			return sb.ToString();
		}

		/// <summary>A T-SQL type name stands after AS (CAST) or as the first argument of CONVERT.</summary>
		private static bool IsTypePosition(List<Tok> t, int i)
		{
			var p = Prev(t, i);
			if (p < 0)
				return false;
			if (t[p].Is("AS"))
				return true;
			if (t[p].IsSym("("))
			{
				var q = Prev(t, p);
				return q >= 0 && t[q].Is("CONVERT");
			}
			return false;
		}

		/// <summary>EXEC name @a = v, @b = w (or positional values) as a function call (see OrmLiteDbConnection).</summary>
		private static string Exec(List<Tok> t, int from)
		{
			var i = Next(t, from);
			var name = new StringBuilder();
			while (i < t.Count && (t[i].Kind == Kind.Word || t[i].Kind == Kind.Ident || t[i].IsSym(".")))
				name.Append(t[i++].Text);
			var end = t.FindIndex(i, x => x.IsSym(";"));
			if (end < 0)
				end = t.Count;
			var args = new List<string>();
			foreach (var part in Split(t, i, end))
			{
				var toks = part.Where(x => x.Kind != Kind.Space && x.Kind != Kind.Comment && !x.Is("OUTPUT") && !x.Is("OUT")).ToList();
				if (toks.Count == 0)
					continue;
				string argName = null;
				if (toks.Count >= 2 && toks[0].Kind == Kind.Param && toks[1].IsSym("="))
				{
					argName = "p_" + toks[0].Text.TrimStart('@');
					toks = toks.Skip(2).ToList();
				}
				var value = toks.Count == 1 && toks[0].Text == "''" ? "NULL" : Emit(toks.SelectMany(x => new[] { x, new Tok { Kind = Kind.Space, Text = " " } }).ToList()).Trim();
				args.Add(argName == null ? value : argName + " => " + value);
			}
			return "SELECT * FROM " + Emit(Tokenize(name.ToString())) + "(" + string.Join(", ", args) + ")";
		}
	}
}
