/*
 * String helpers: expanding ampersand tokens in SQL text from a parameter map, turning
 * lowercase-month date formats into .NET patterns, JSON serialization through ServiceStack, simple
 * email and web address checks, classifying files by extension, literal case-insensitive
 * replacement and decoding HTML character references. Most methods stand alone; the file-type
 * lookup relies on the private GetExtension and feeds FileHasImageExtension, ConvertHtmlCodes
 * hands each match to ConvertHtmlCodeToCharacter, and DateTimeFormatFromVbToNet reads
 * FormatDictionary.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Text.RegularExpressions;
using ZALNETIA.Common.Constants;
using ServiceStack.Text;


namespace ZALNETIA.Common
{
	public static class StringExtensions
	{
		/// <summary>
		/// Each step is a case-insensitive regex replace. Text tokens (AppCode, ValidationAppCode,
		/// EntityCode, ListTypeCode) are wrapped in single quotes, while ProjId, DeptId, UserId and
		/// Id are inserted bare; ValidationAppCode takes the AppCode value. For example "where
		/// ProjId = &amp;ProjId and AppCode = &amp;AppCode" with ProjId "12" and AppCode "QA"
		/// becomes "where ProjId = 12 and AppCode = 'QA'".
		/// </summary>
		public static string ConvertSqlTokens(this string sql, Dictionary<string, string> replaceParameters)
		{
			// An absent key yields an empty string; a present value has each single quote doubled
			// so it stays inside the SQL literal, e.g. it's becomes it''s.
			Func<string, string> condGetParam = (paramName) => { return replaceParameters.ContainsKey(paramName) ? replaceParameters[paramName]?.Replace("'", "''") : string.Empty; };

			// Rebinds the captured sql variable, so each call works on the previous result and the
			// order of the calls below matters.
			Action<string, string> processQuery = (pattern, value) => { sql = Regex.Replace(sql, pattern, value, RegexOptions.IgnoreCase); };

			// CRLF is turned into a space before lone CR and LF are; in the other order each CRLF
			// would become two spaces.
			processQuery("\r\n", " ");
			processQuery("\r", " ");
			processQuery("\n", " ");

			// The quoted form must be replaced before the bare form, or '&amp;AppCode' would
			// become ''value'' with doubled quotes.
			processQuery("'&AppCode'", "'" + condGetParam("AppCode") + "'");
			processQuery("&AppCode", "'" + condGetParam("AppCode") + "'");
			processQuery("'&ValidationAppCode'", "'" + condGetParam("AppCode") + "'");
			processQuery("&ValidationAppCode", "'" + condGetParam("AppCode") + "'");
			processQuery("&ProjId", condGetParam("ProjId"));
			processQuery("&DeptId", condGetParam("DeptId"));
			processQuery("&UserId", condGetParam("UserId"));
			// The longer tokens containing &amp;Id... are not affected by order here because none
			// of them start with &amp;Id; a missing Id becomes 0 so the SQL still parses.
			processQuery("&Id", (condGetParam("Id") == "") ? "0" : condGetParam("Id"));
			// ValidationType and FolderId are always replaced by the fixed values '' and 0,
			// whatever the parameters hold.
			processQuery("&ValidationType", "''");
			processQuery("&FolderId", "0");
			processQuery("'&EntityCode'", "'" + condGetParam("EntityCode") + "'");
			processQuery("&EntityCode", "'" + condGetParam("EntityCode") + "'");
			processQuery("'&ListTypeCode'", "'" + condGetParam("ListTypeCode") + "'");
			processQuery("&ListTypeCode", "'" + condGetParam("ListTypeCode") + "'");
			// Runs last so literal ampersands written as [AMPERSAND] come back only after every
			// token pass; restored earlier, "[AMPERSAND]Id" would become &Id and be replaced.
			processQuery(@"\[AMPERSAND\]", "&");

			return sql;
		}

		/// <summary>
		/// In .NET custom formats "mm" means minutes and "MM" months, so each entry rewrites only
		/// the month part of the lowercase pattern.
		/// </summary>
		private static Dictionary<string, string> FormatDictionary = new Dictionary<string, string>
		{
			{"mmm dd, yyyy", "MMM dd, yyyy"},
			{"mm/dd/yyyy", "MM/dd/yyyy"},
			{"mm-dd-yyyy", "MM-dd-yyyy"},
			{"yyyy-mm-dd", "yyyy-MM-dd"},
			{"dd mmm yyyy", "dd MMM yyyy"},
			{"dd-mm-yyyy", "dd-MM-yyyy"},
			{"dd/mm/yyyy", "dd/MM/yyyy"},
			{"ddd mm/dd/yyyy", "ddd MM/dd/yyyy"},
			{"ddd mm-dd-yyyy", "ddd MM-dd-yyyy"},
			{"ddd dd/mm/yyyy", "ddd dd/MM/yyyy"},
			{"ddd dd-mm-yyyy", "ddd dd-MM-yyyy"}
		};

		public static string DateTimeFormatFromVbToNet(this string oldValue)
		{
		    if (oldValue == null)
			{
				return null;
			}

			// Takes the first key found anywhere in the value; overlapping keys agree, since "ddd
			// mm/dd/yyyy" becomes "ddd MM/dd/yyyy" through either its full key or "mm/dd/yyyy".
			var kvp = FormatDictionary.Where(kvp1 => oldValue.Contains(kvp1.Key)).ToList().FirstOrDefault();

			// With no key found the default pair has a null Value and the input comes back
			// unchanged, e.g. "hh:mm" or the already converted "MM/dd/yyyy".
			return kvp.Value == null ? oldValue : oldValue.Replace(kvp.Key, kvp.Value);
		}

		public static string SerializeToJson<T>(this T obj)
		{
			var serializer = new JsonSerializer<T>();
			return serializer.SerializeToString(obj);
		}

		/// <summary>
		/// The naming option lives in a JsConfig scope for the using block only, so it no longer
		/// applies to later serialization once the scope is disposed.
		/// </summary>
		public static string SerializeToJson<T>(this T obj, bool emitLowercaseUnderscoreNames)
		{
			using (var scope = JsConfig.BeginScope())
			{
				scope.EmitLowercaseUnderscoreNames = emitLowercaseUnderscoreNames;
				return SerializeToJson(obj);
			}
		}

		/// <summary>
		/// Drops one trailing lowercase "s" only: "Bugs" gives "Bug", while "BUGS" is returned as
		/// is.
		/// </summary>
		public static string RemoveS(this string stringWithS)
		{
			return stringWithS.EndsWith("s") ? stringWithS.Substring(0, stringWithS.Length - 1) : stringWithS;
		}

        public static bool IsEmail(this string possiblyEmail)
        {
            return (possiblyEmail != null && Regex.IsMatch(possiblyEmail.ToLower(), @"^(?:[\w]+(?:['\-_\+]+[\w]+)*)(?:\.[\w]+(?:['\-_]+[\w]+)*)*@(?:[^-\W_](?:(?!_)[\w\-])*\.){1,5}(?:[A-Za-z]){2,10}$"));
        }

        public static bool IsWebAddress(this string possiblyWebAddress)
        {
            return (possiblyWebAddress.StartsWith("http://") || possiblyWebAddress.StartsWith("https://")
                    || possiblyWebAddress.StartsWith("ftp://") || possiblyWebAddress.StartsWith("file://"));
        }

        /// <summary>
        /// Scans back for the last dot before any directory or volume separator and returns it with
        /// the dot: "a/report.v2.xlsx" gives ".xlsx", while "a.b/readme" and a trailing dot both
        /// give "". Null input gives null.
        /// </summary>
        private static string GetExtension(string path)
        {
            if (path == null)
            {
                return null;
            }
            int length = path.Length;
            int index = length;
            while (--index >= 0)
            {
                char ch = path[index];
                if (ch == '.')
                {
                    if (index != (length - 1))
                    {
                        return path.Substring(index, length - index);
                    }
                    return string.Empty;
                }
                if (((ch == Path.DirectorySeparatorChar) || (ch == Path.AltDirectorySeparatorChar)) || (ch == Path.VolumeSeparatorChar))
                {
                    break;
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The leading dot is stripped and the extension lowercased, so "Plan.XLSX" gives "MS
        /// Excel"; a null name, no extension or an unlisted one gives "Other".
        /// </summary>
        public static string GetQACFileTypeByFileExtension(this string fileName)
        {
            string result;
            string extension = GetExtension(fileName);
            if (extension != null && extension.StartsWith("."))
            {
                extension = extension.Substring(1);
            }
            switch (extension?.ToLower())
            {
                case "xls":
                case "xlt":
                case "xlw":
                case "xlm":
                case "xla":
                case "xll":
                case "xlb":
                case "xlk":
                case "xlsx":
                case "xlsm":
                    result = "MS Excel";
                    break;
                case "csv":
                    result = "Comma-separated File";
                    break;
                case "txt":
                case "asc":
                case "ans":
                case "prn":
                case "tab":
                    result = "Text File";
                    break;
                case "gif":
                case "bmp":
                case "jpg":
                case "jpeg":
                case "png":
                    result = "Image";
                    break;
                case "psd":
                case "pdd":
                    result = "Adobe Photoshop";
                    break;
                case "cad":
                case "dwg":
                case "dxf":
                case "dwf":
                    result = "CAD";
                    break;
                case "rml":
                    result = "CAD Markup";
                    break;
                case "mix":
                    result = "MS Photodraw";
                    break;
                case "pub":
                    result = "MS Publisher";
                    break;
                case "mdb":
                case "ldb":
                case "adp":
                case "mda":
                case "mdw":
                    result = "MS Access";
                    break;
                case "pre":
                    result = "Freelance Windows";
                    break;
                case "sh3":
                case "ch3":
                    result = "Harvard Graphics";
                    break;
                case "bak":
                    result = "Backup File";
                    break;
                case "dif":
                    result = "Data Interchange File";
                    break;
                case "dbf":
                    result = "Db Base";
                    break;
                case "ppt":
                case "pot":
                case "pps":
                case "ppa":
                case "pptx":
                case "pptm":
                    result = "MS Powerpoint";
                    break;
                case "mpp":
                    result = "MS Project Plan";
                    break;
                case "doc":
                case "dot":
                case "mcw":
                case "docx":
                case "docm":
                    result = "MS Word Document";
                    break;
                case "rtf":
                    result = "Rich Text Format";
                    break;
                case "wk1":
                case "wk3":
                case "wk4":
                    result = "Lotus 1-2-3";
                    break;
                case "olk":
                case "pab":
                    result = "MS Outlook";
                    break;
                case "scd":
                    result = "MS Schedule+";
                    break;
                case "wpd":
                    result = "Word Perfect";
                    break;
                case "wps":
                    result = "MS Works";
                    break;
                case "htm":
                case "html":
                case "asp":
                case "url":
                    result = "Web Page";
                    break;
                case "sql":
                    result = "SQL";
                    break;
                case "wq1":
                    result = "Quattro Pro";
                    break;
                case "pdf":
                    result = "Adobe PDF";
                    break;
                case "zip":
                    result = "PKZip File";
                    break;
                default:
                    result = "Other";
                    break;
            }
            return result;
        }

        public static bool FileHasImageExtension(this string fileName)
        {
            return GetQACFileTypeByFileExtension(fileName) == "Image";
        }

        public static string FormatWithParams(this string stringFormat, params object[] pars)
        {
            return string.Format(stringFormat, pars);
        }

		public static string ReplaceInsensitive(this string value, string search, string replace)
		{
			// The search text is escaped so it matches literally, and $ is doubled so the
			// replacement is inserted as written: replacing "cost" with "$1" in "Cost: 3" gives
			// "$1: 3".
			return Regex.Replace(value, Regex.Escape(search), replace.Replace("$", "$$"), RegexOptions.IgnoreCase);
		}

        /// <summary>
        /// Only SerializationException becomes default(T); any other exception from the
        /// deserializer reaches the caller.
        /// </summary>
        public static T FromJsonSafe<T>(this string json)
        {
            try
            {
                return JsonSerializer.DeserializeFromString<T>(json);
            }
            catch (SerializationException serEx)
            {
                return default(T);
            }
        }



        /// <summary>
        /// Null, empty or whitespace-only input is returned as is. The regex captures an optional
        /// "#" (group 1), an optional "x" or "X" (group 2) and a body without whitespace up to ";"
        /// (group 3).
        /// </summary>
        public static string ConvertHtmlCodes(this string html)
        {
            if (string.IsNullOrWhiteSpace(html))
                return html;


            var entityResolver = new Regex("&(#)?([xX])?([^ \\f\\n\\r\\t\\v;]+);", RegexOptions.Compiled);
            return entityResolver.Replace(html, ConvertHtmlCodeToCharacter);
        }

        private static string ConvertHtmlCodeToCharacter(Match match)
        {
            // Without "#" the whole match, ampersand and semicolon included, is the
            // HtmlCharacterCodes key; unknown names stay in the text.
            if (!match.Groups[1].Success)
            {
                // is a named character
                string characterString;
                if (!HtmlCharacterCodes.Codes.TryGetValue(match.Value, out characterString))
                {
                    return match.Value;
                }
                else
                {
                    // we have a named character, return
                    return characterString;
                }
            }

            // Numbers are parsed into a ushort, so values above 65535 or malformed digits leave
            // the reference untouched; "&#65;" and "&#x41;" both become "A".
            var value = match.Groups[3].Value;
            ushort character;

            if (match.Groups[2].Success)
            {
                // hex value representing a unicode character
                if (!ushort.TryParse(value, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out character))
                {
                    return match.Value;
                }
            }
            else if (!ushort.TryParse(value, out character))
            {
                // decimal value representing a unicode character
                return match.Value;
            }

            // found a numeric or hex character match, convert it to string
            return ((char)character).ToString(CultureInfo.InvariantCulture);
        }


	}

}
