/*
 * Runs caller-supplied SQL text after rewriting ampersand tokens such as &ProjId or &AppCode with
 * values taken from a fresh snapshot of session data. ConvertSqlTokens rebuilds that snapshot
 * through InitPseudoSession, replaces the known tokens in a fixed order, then resolves any
 * remaining &Name token generically. GetStringsWithSQL, GetValuePairsWithSQL and IsSqlValid
 * therefore all see the same rewritten text. RunSqlAndDoActionForRows skips the rewrite and
 * streams each row to a callback, and UpdateEntity calls a stored procedure on a write connection.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
 

namespace ZALNETIA.Core.Repository.Repositories
{
    [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
    public class CustomSQLRepository : ICustomSQLRepository 
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly ISessionDataHelper _sessionDataHelper;
        private readonly IDomainMapper _mapper;





        /// <summary>
        /// Holds the session snapshot for the current rewrite. It is replaced on every
        /// ConvertSqlTokens call, so values never carry over from an earlier call.
        /// </summary>
        private Dictionary<string, object> _pseudoSession;




        public CustomSQLRepository(IConnectionProvider connectionProvider, ISessionDataHelper sessionDataHelper, IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _sessionDataHelper = sessionDataHelper;
            _mapper = mapper;

        }


        /// <summary>
        /// Returns only the first column of each row as text. A database NULL becomes an empty
        /// string through DBNull's ToString, and an empty result gives an empty list.
        /// </summary>
        public IEnumerable<string> GetStringsWithSQL(string sql, string connectionString = null)
        {
            sql = ConvertSqlTokens(sql);
            var strings = new List<string>();
            using var con = _connectionProvider.GetReadConnection(connectionString);
            con.Open();
            var command = con.CreateCommand();
                command.CommandText = sql;
                using var reader = command.ExecuteReader();
                while (reader.Read())
                {
                    strings.Add(reader[0].ToString());
                }
                
            return strings;
        }


        /// <summary>
        /// Pairs the first column with the second. When the query returns a single column the value
        /// stays null, and any columns beyond the second are ignored.
        /// </summary>
        public IEnumerable<Tuple<string, string>> GetValuePairsWithSQL(string sql, string connectionString = null)
        {
            sql = ConvertSqlTokens(sql);
            var strings = new List<Tuple<string, string>>();
            using var con = _connectionProvider.GetReadConnection(connectionString);
            con.Open();
            var command = con.CreateCommand();
            command.CommandText = sql;
            using var reader = command.ExecuteReader();
            while (reader.Read())
            {
                var key = reader[0].ToString();
                string value = null;
                if (reader.FieldCount > 1)
                {
                    value = reader[1].ToString();
                }

                var tuple = new Tuple<string, string>(key, value);

                strings.Add(tuple);
            }

            return strings;
        }

        /// <summary>
        /// Produces the final SQL text. Line breaks are flattened to spaces, fixed tokens are
        /// substituted, then leftover &amp;Name tokens are looked up in the session snapshot.
        /// </summary>
        private string ConvertSqlTokens(string sql)
        {
            InitPseudoSession();

            //Fix for SQL statements having /r/n which throws a SQL error
            sql = sql.Replace("\r\n", " ");
            sql = sql.Replace("\r", " ");
            sql = sql.Replace("\n", " ");

            //Special Cases replaced first.
            sql = sql.ReplaceInsensitive("&RemoteUserId", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&Remote_User_Id", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&RemoteUser_Id", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&User_Id", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&BuilderMT_UserId", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&BuilderMT_User_Id", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&Builder_MT_UserId", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            sql = sql.ReplaceInsensitive("&Builder_MT_User_Id", QuoteSqlLiteral(GetSessionValue("RemoteUserId")));
            // The quoted form '&AppCode' is replaced before the bare &AppCode so a token already
            // wrapped in quotes gets a single pair of quotes instead of two. The same
            // quoted-then-bare order is repeated for each text token below.
            sql = sql.ReplaceInsensitive("'&AppCode'", QuoteSqlLiteral(GetSessionValue("AppCode")));
            sql = sql.ReplaceInsensitive("&AppCode", QuoteSqlLiteral(GetSessionValue("AppCode")));
            sql = sql.ReplaceInsensitive("'&psAppCode'", QuoteSqlLiteral(GetSessionValue("psAppCode")));
            sql = sql.ReplaceInsensitive("&psAppCode", QuoteSqlLiteral(GetSessionValue("psAppCode")));


            // Picks the app code used for validation lists. For example, "agWIC7" or "agObra"
            // gives FAST, "agSales" gives PSAPPS, psAppGenerator gives PSAPPS, and any other code
            // is used unchanged.
            string sValidationAppCode;
            //psAppGenerator is a special request for LookUpDefs. they need custom pick lists. 
            if (GetSessionValue("AppCode") == "psAppGenerator")
                sValidationAppCode = "PSAPPS";


            else if (GetSessionValue("AppCode").StartsWith("agWIC") || GetSessionValue("AppCode").StartsWith("agVil") || GetSessionValue("AppCode") == "agObra")
                sValidationAppCode = "FAST";


            else if (GetSessionValue("AppCode").StartsWith("ag", StringComparison.Ordinal))
                sValidationAppCode = "PSAPPS";

            else
                sValidationAppCode = GetSessionValue("AppCode");

            // The validation code is inserted quoted; &psListAppCode becomes the quoted app code
            // only for psAppGenerator and 'ALL' otherwise.
            sql = sql.ReplaceInsensitive("'&ValidationAppCode'", QuoteSqlLiteral(sValidationAppCode));
            sql = sql.ReplaceInsensitive("&ValidationAppCode", QuoteSqlLiteral(sValidationAppCode));
            //psAppGenerator is a special request for LookUpDefs. they need custom pick lists.
            sql = GetSessionValue("AppCode") == "psAppGenerator"
                ? sql.ReplaceInsensitive("&psListAppCode", QuoteSqlLiteral(GetSessionValue("AppCode")))
                : sql.ReplaceInsensitive("&psListAppCode", "'ALL'");
            // Numeric ids are inserted without quotes, so an empty session value leaves nothing in
            // their place.
            sql = sql.ReplaceInsensitive("&ProjId", GetSessionValue("ProjId"));
            sql = sql.ReplaceInsensitive("&DeptId", GetSessionValue("DeptId"));
            sql = sql.ReplaceInsensitive("&DeptAppId", GetSessionValue("DeptAppId"));

            // On the WorkHours form the user comes from PPUserID. When that is empty or "0", the
            // whole "UpdateUserId=&UserId And " filter is removed instead of being filled.
            if (GetSessionValue("FormName") == "WorkHours")
            {
                if (GetSessionValue("PPUserID").Length == 0 || GetSessionValue("PPUserID") == "0")
                {
                    sql = sql.ReplaceInsensitive("UpdateUserId=&UserId And ", "");
                }
                else
                {
                    sql = sql.ReplaceInsensitive("&UserId", GetSessionValue("PPUserID"));
                }
            }
            else
            {
                sql = sql.ReplaceInsensitive("&UserId", GetSessionValue("UserId"));
            }

            sql = sql.ReplaceInsensitive("&CompanyId", GetSessionValue("CompanyId"));
            sql = sql.ReplaceInsensitive("&AddressUserId", GetSessionValue("AddressUserId"));
            // Empty Id becomes 0 and empty ValidationType becomes ''. A non-empty ValidationType
            // is inserted as written, without quoting.
            sql = sql.ReplaceInsensitive("&Id", GetSessionValue("Id") == "" ? "0" : GetSessionValue("Id"));
            sql = sql.ReplaceInsensitive("&ValidationType", GetSessionValue("ValidationType") == "" ? "''" : GetSessionValue("ValidationType"));
            sql = sql.ReplaceInsensitive("'&ThisAppCode'", QuoteSqlLiteral(GetSessionValue("ThisAppCode")));
            sql = sql.ReplaceInsensitive("&ThisAppCode", QuoteSqlLiteral(GetSessionValue("ThisAppCode")));
            sql = sql.ReplaceInsensitive("&PartnerId", GetSessionValue("PartnerId"));
            // Ampersands inside vendor ids are masked as [AMPERSAND] so the generic scan below
            // cannot mistake them for tokens. They are restored afterwards.
            sql = sql.ReplaceInsensitive("'&VendorId'", QuoteSqlLiteral(GetSessionValue("vendor_id_").Replace("&", "[AMPERSAND]")));
            sql = sql.ReplaceInsensitive("&VendorId", QuoteSqlLiteral(GetSessionValue("vendor_id_").Replace("&", "[AMPERSAND]")));
            sql = sql.ReplaceInsensitive("'&LoginVendorId'", QuoteSqlLiteral(GetSessionValue("LoginVendorId").Replace("&", "[AMPERSAND]")));
            sql = sql.ReplaceInsensitive("&LoginVendorId", QuoteSqlLiteral(GetSessionValue("LoginVendorId").Replace("&", "[AMPERSAND]")));
            sql = sql.ReplaceInsensitive("&BidGroupId", GetSessionValue("BidGroupId"));
            sql = sql.ReplaceInsensitive("&BidVendorId", GetSessionValue("BidVendorId"));
            sql = sql.ReplaceInsensitive("&FKId", GetSessionValue("FKId"));
            sql = sql.ReplaceInsensitive("&BugId", GetSessionValue("BugId"));
            sql = sql.ReplaceInsensitive("&FolderId", GetSessionValue("FolderId").Length != 0 ? GetSessionValue("FolderId") : "0");
            sql = sql.ReplaceInsensitive("&ForumId", GetSessionValue("ForumId"));
            sql = sql.ReplaceInsensitive("&TaskId", GetSessionValue("TaskId"));
            sql = sql.ReplaceInsensitive("'&EntityCode'", QuoteSqlLiteral(GetSessionValue("EntityCode")));
            sql = sql.ReplaceInsensitive("&EntityCode", QuoteSqlLiteral(GetSessionValue("EntityCode")));
            sql = sql.ReplaceInsensitive("'&NotesEntityCode'", QuoteSqlLiteral(GetSessionValue("NotesEntityCode")));
            sql = sql.ReplaceInsensitive("&NotesEntityCode", QuoteSqlLiteral(GetSessionValue("NotesEntityCode")));
            sql = sql.ReplaceInsensitive("'&AttachmentEntityCode'", QuoteSqlLiteral(GetSessionValue("AttachmentEntityCode")));
            sql = sql.ReplaceInsensitive("&AttachmentEntityCode", QuoteSqlLiteral(GetSessionValue("AttachmentEntityCode")));
            sql = sql.ReplaceInsensitive("'&AttachmentTypeCode'", QuoteSqlLiteral(GetSessionValue("AttachmentTypeCode")));
            sql = sql.ReplaceInsensitive("&AttachmentTypeCode", QuoteSqlLiteral(GetSessionValue("AttachmentTypeCode")));
            sql = sql.ReplaceInsensitive("'&ListTypeCode'", QuoteSqlLiteral(GetSessionValue("ListTypeCode")));
            sql = sql.ReplaceInsensitive("&ListTypeCode", QuoteSqlLiteral(GetSessionValue("ListTypeCode")));
            sql = sql.ReplaceInsensitive("'&WorkHoursEntityCode'", QuoteSqlLiteral(GetSessionValue("WorkHoursEntityCode")));
            sql = sql.ReplaceInsensitive("&WorkHoursEntityCode", QuoteSqlLiteral(GetSessionValue("WorkHoursEntityCode")));
            sql = sql.ReplaceInsensitive("&ProjPlanId", GetSessionValue("ProjPlanId") == "" ? "0" : GetSessionValue("ProjPlanId"));

            // When no folder entity code is in the session, FileExchanges is used.
            var folderEntity = GetSessionValue("FolderEntityCode") == "" ? "FileExchanges" : GetSessionValue("FolderEntityCode");
            sql = sql.ReplaceInsensitive("&FolderEntityCode", QuoteSqlLiteral(folderEntity));

            // Restores the masked ampersands, so the generic scan starts from the real values.
            sql = sql.ReplaceInsensitive("[AMPERSAND]", "&");

            // IndexOf returns -1 when no ampersand remains, making the sum 0, and the text is
            // returned without the generic pass.
            if ((sql.IndexOf("&", 0, StringComparison.Ordinal) + 1) <= 0)
            {
                return sql;
            }

            // The quotes around '&UserName' are removed because the generic pass quotes
            // non-numeric values itself; keeping them would double the quotes.
            sql = sql.ReplaceInsensitive("'&UserName'", "&UserName");

            // Scans from the character after the first ampersand, looking for positions directly
            // preceded by an ampersand.
            for (var i = sql.IndexOf("&", 0, StringComparison.Ordinal) + 1; i < sql.Length; ++i)
            {
                // A position starts a token only if it is not a space and the ampersand is not
                // followed by #, a single quote, or one of the other excluded sequences listed
                // here.
                if (sql.Substring(i, 1) != " "
                    && SafeSubstring(sql, i - 1, 1) == "&"
                    && SafeSubstring(sql, i - 1, 4) != "<"
                    && SafeSubstring(sql, i - 1, 4) != ">"
                    && SafeSubstring(sql, i - 1, 5) != "&"
                    && SafeSubstring(sql, i - 1, 9) != "&VendorId"
                    && SafeSubstring(sql, i - 1, 2) != "&#"
                    && SafeSubstring(sql, i - 1, 2) != "&'")
                {
                    // The token runs up to the next space, or to the end of the text when no space
                    // follows.
                    var x = sql.IndexOf(" ", i, StringComparison.Ordinal) + 1;
                    if (x == 0)
                    {
                        x = sql.Length;
                    }
                    // Trailing closing parentheses and then commas are stripped, so "&Region),"
                    // yields the key Region.
                    var sKeyString = sql.Substring(i, x - i).Trim();
                    while (sKeyString.Substring(sKeyString.Length - 1) == ")")
                    {
                        sKeyString = sKeyString.Substring(0, sKeyString.Length - 1);
                    }
                    while (sKeyString.Substring(sKeyString.Length - 1) == ",")
                    {
                        sKeyString = sKeyString.Substring(0, sKeyString.Length - 1);
                    }
                    // Session keys are matched exactly as written in the SQL. A value that parses
                    // as an integer is inserted bare, so Region=12 gives 12, and anything else is
                    // quoted, so North gives 'North'. An unknown key gives ''.
                    if (int.TryParse(GetSessionValue(sKeyString), out _) && GetSessionValue(sKeyString).Length != 0)
                    {
                        //bare int
                        sql = sql.ReplaceInsensitive("&" + sKeyString, GetSessionValue(sKeyString));
                    }
                    else
                    {
                        sql = sql.ReplaceInsensitive("&" + sKeyString, QuoteSqlLiteral(GetSessionValue(sKeyString)));
                    }

                    i = x;
                }
            }
            return sql;
        }

        /// <summary>
        /// Clamps the length at the end of the string so look-ahead near the end cannot overrun.
        /// For "ab&amp;x", start 2, length 9 returns "&amp;x".
        /// </summary>
        private static string SafeSubstring(string value, int startIndex, int length)
        {
            return value.Substring(startIndex, Math.Min(length, value.Length - startIndex));
        }

        /// <summary>
        /// Wraps a value in single quotes and doubles any embedded quote, so O'Neil becomes
        /// 'O''Neil' and null becomes ''.
        /// </summary>
        private static string QuoteSqlLiteral(string value)
        {
            return "'" + (value ?? string.Empty).Replace("'", "''") + "'";
        }

        /// <summary>
        /// Builds a new dictionary and fills it from the session helper for the Metadata entity
        /// code. A key reported twice would make Dictionary.Add throw.
        /// </summary>
        private void InitPseudoSession()
        {
            _pseudoSession = new Dictionary<string, object>();

            _sessionDataHelper.FillSession(EntityExtension.GetEntityCode<Metadata>(), (key, value) =>
            {
                _pseudoSession.Add(key, value);
            }); ;
            

        }

        /// <summary>
        /// Returns an empty string when there is no snapshot, the key is missing or the stored
        /// value is null, so callers can test Length or compare with "" without null checks.
        /// </summary>
        private string GetSessionValue(string name)
        {
            if (_pseudoSession == null)
                return string.Empty;

            if (_pseudoSession.ContainsKey(name))
            {
                return _pseudoSession[name]?.ToString() ?? string.Empty;
            }

            return string.Empty;
        }

        [SuppressMessage("Potential Code Quality Issues", "RECS0165:Asynchronous methods should return a Task instead of void", Justification = "<Pending>")]
        public void RunSqlAndDoActionForRows(string sql, Action<Dictionary<string, object>,Dictionary<string, Type>> rowAction, string connectionString = null)
        {
            using var con = _connectionProvider.GetReadConnection(connectionString);
            var command = con.CreateCommand();
            command.CommandText = sql;
            command.CommandTimeout=300;
            using var reader = command.ExecuteReader();
            var oDic = new Dictionary<string, object>();
            var dic = new Dictionary<string,Type>();
            // Builds the column-name-to-type map once from the schema. Unnamed columns are keyed
            // Column plus their ordinal, and for duplicate names the first column wins.
            var schemaTable=reader.GetSchemaTable();
            if (schemaTable != null)
                foreach (DataRow row in schemaTable.Rows)
                {
                    var colmName = row.Field<string>("ColumnName");
                    var colmOrdinal = row.Field<int>("ColumnOrdinal");
                    var colmType=row.Field<System.Type>("DataType");
                    var key = string.IsNullOrWhiteSpace(colmName)? $"Column{colmOrdinal}": colmName;
                    if (!dic.ContainsKey(key))
                        dic.Add(key ,colmType);
                }
            while (reader.Read())
            {
                // Each row gets a new dictionary keyed the same way as the type map, keeping the
                // first of any duplicate names. DBNull values become empty strings, so callers
                // must use the type map to tell empty text from NULL.
                oDic = Enumerable.Range(0, reader.FieldCount).Select(x =>
                    new Tuple<string, object>(string.IsNullOrWhiteSpace(reader.GetName(x))? $"Column{x}" :reader.GetName(x), reader.GetValue(x)))
                    .GroupBy(x => x.Item1).Select(g => g.First())
                    .ToDictionary(x => x.Item1, x =>
                        x.Item2 is DBNull ? string.Empty : x.Item2); 

                rowAction.Invoke(oDic,dic);
            }
        }

       
        /// <summary>
        /// Runs the update-entity stored procedure on a write connection with the entity code's
        /// name, the foreign key id and the user id.
        /// </summary>
        public void UpdateEntity(EntityCode entityCode, int fkId, int userId)
        {
            
            using var con = _connectionProvider.GetWriteConnection();
            var storedProcedure = StoredProcedures.StoredProcedures.SpUpdateEntity(con, entityCode.ToString(), fkId, userId);
            storedProcedure.DbCommand.ExecuteNonQuery();

        }

        /// <summary>
        /// Rewrites the tokens first, so the check applies to the same text the other methods run.
        /// The statement is executed inside a transaction that is never committed, so disposing it
        /// rolls the work back. Any exception, including one from the rewrite, yields false.
        /// </summary>
        public bool IsSqlValid(string sql, string connectionString = null)
        {
            try
            {
                sql = ConvertSqlTokens(sql);
                using var con = _connectionProvider.GetReadConnection(connectionString);
                using var tx = con.BeginTransaction();
                 var command = con.CreateCommand();
                    command.Transaction = tx;
                    command.CommandText = sql;
                    command.ExecuteNonQuery();
                    return true;
                
                
            }
            catch (Exception)
            {
                //we just need to know it is valid
            }
            return false;
        }
    }
}
