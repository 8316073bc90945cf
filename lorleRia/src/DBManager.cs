/*
 * Reads a SQL Server connection string for an application code from the local machine registry. It
 * then uses that string to load a crView row (report name, source and app code) with its
 * CRViewItems parameter rows, to write error rows through the sp_Add_DbLogs procedure, and to
 * compare a caller's hash with one the database computes. The constructor must run first, because
 * every method opens a fresh SqlConnection from ConnectionString. GetData leaves its result in the
 * public DS field. The other methods keep no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.Data.SqlClient;
using System.Data;

namespace lorleRia{
    public class DBManager
    {
        /// <summary>
        /// Class for Managing Database connection and error log
        /// </summary>
		public DataSet DS;
        /// <summary>
        /// These are pieces of the registry connection string, parsed out by the constructor. No
        /// method here reads them; every method connects through ConnectionString instead.
        /// </summary>
        public string NetAddr;
        public string User;
        public string PWD;
        public string InitCatalog;

        /// <summary>
        /// Holds the registry string without its provider keyword, which is the form SqlConnection
        /// accepts.
        /// </summary>
        public string ConnectionString;
		/// <summary>
		/// For each field, the first key present from a pair of synonyms wins, so strings written
		/// in either OLE DB or SqlClient style fill the same fields. A field whose keys are both
		/// absent stays null. For example, Server=db1;UID=app;Database=main sets NetAddr to db1,
		/// User to app and InitCatalog to main.
		/// </summary>
		public DBManager(string appCode)
        {
            OleDbConnectionStringBuilder cs = new OleDbConnectionStringBuilder();
			// supports New or OLD Access & SQL
            cs.ConnectionString = Conversions.ToString(My.MyWebExtension.Computer.Registry.GetValue("HKEY_LOCAL_MACHINE\\SOFTWARE\\Pragmatic Software\\" + appCode, "WebServer-SQL Server Connection String DataWriter", ""));
			// Network Address takes precedence over Server when both appear. A string that names
			// the host only under Data Source leaves NetAddr null.
			if (cs.ContainsKey("Network Address"))
				NetAddr = Conversions.ToString(cs["Network Address"]);
			else if (cs.ContainsKey("Server"))
				NetAddr = Conversions.ToString(cs["Server"]);
			if (cs.ContainsKey("User ID"))
				User = Conversions.ToString(cs["User ID"]);
			else if (cs.ContainsKey("UID"))
				User = Conversions.ToString(cs["UID"]);
			if (cs.ContainsKey("PWD"))
				PWD = Conversions.ToString(cs["PWD"]);
			else if (cs.ContainsKey("Password"))
				PWD = Conversions.ToString(cs["Password"]);
			if (cs.ContainsKey("Initial Catalog"))
				InitCatalog = Conversions.ToString(cs["Initial Catalog"]);
			else if (cs.ContainsKey("Database"))
				InitCatalog = Conversions.ToString(cs["Database"]);
			// SqlConnection rejects the Provider keyword that OLE DB strings carry, so it is
			// dropped here. The builder matches keys regardless of case, and removing a key that
			// is absent does nothing.
			cs.Remove("provider");
            ConnectionString = cs.ConnectionString;
        }
	
		
		/// <summary>
		/// Replaces DS with two tables for the view id, CrView and CrViewItems. The tables are
		/// linked by the relation ViewToViewItems, so a caller can walk from the view row to its
		/// parameter rows with GetChildRows. Both queries run one after the other on a single open
		/// connection. Because DS is replaced at the start, a call that fails midway leaves a new,
		/// partly filled DataSet.
		/// </summary>
		public void GetData(long CrViewId)
        {

            try {
                string tstr;
                string rstr = "SELECT crViewId, RptName, RptSource, AppCode  from crView Where  crViewId =" + Conversions.ToString(CrViewId);
                tstr = "SELECT crViewId, paramName, ParamValue FROM dbo.CRViewItems Where  crViewId =" + Conversions.ToString(CrViewId);
				DS = new DataSet();
                using (var Conn = new SqlConnection(ConnectionString)) {
                    var MyDataAdapter = new SqlDataAdapter();
                    Conn.Open();
                    // An adapter names its first result table Table. Each adapter maps that name
                    // to its own table, so the items land in CrViewItems instead of being merged
                    // into CrView.
                    MyDataAdapter.TableMappings.Add("Table", "CrView");
                    var c = new SqlCommand(rstr, Conn);
                    c.CommandType = CommandType.Text;
                    MyDataAdapter.SelectCommand = c;
                    MyDataAdapter.Fill(DS);
                    var MyDataAdapter2 = new SqlDataAdapter() {
                        TableMappings = { { "Table", "CrViewItems" } }
                    };
                    var c1 = new SqlCommand(tstr, Conn);
                    c1.CommandType = CommandType.Text;
                    MyDataAdapter2.SelectCommand = c1;
                    MyDataAdapter2.Fill(DS);
                    Conn.Close();
                    // Column lookup by name falls back to a case-insensitive match, so CrViewId
                    // finds the crViewId column that the queries return.
                    DataColumn c0 = DS.Tables["CrView"].Columns["CrViewId"];
                    DataColumn c2 = DS.Tables["CrViewItems"].Columns["CrViewId"];
					// Adding the relation also adds constraints: parent ids must be unique, and
					// every item row needs a parent. If items exist for a view id that has no
					// crView row, this step throws.
					DataRelation DSR = new DataRelation("ViewToViewItems", c0, c2);
					DS.Relations.Add(DSR);
			    }
            }
            catch (Exception) {
                throw;
            }

        }
		
        /// <summary>
        /// Logs one error row through sp_Add_DbLogs after cleaning the inputs. An unknown severity
        /// becomes 3-Error, an empty or null source becomes None Logged, the source is cut to 64
        /// characters and the description to 500. For instance, severity 1-Info with a
        /// 100-character source is stored as 3-Error with the source's first 64 characters.
        /// </summary>
        public void WriteError(string strErrSource, long lngErrNumber, string strAppCode, long lngProjId, string strErrDescription, string strSeverityCode = "3-Error")
        {
            string _getErrCodeListItem = strSeverityCode;

            if (_getErrCodeListItem != "2-Warn" && _getErrCodeListItem != "3-Error" && _getErrCodeListItem != "4-Fatal")
                strSeverityCode = "3-Error";
            // write to log
            if (Operators.CompareString(strErrSource, "", false) == 0)
                strErrSource = "None Logged";
            strErrSource = Strings.Left(strErrSource, 64);
            strErrDescription = Strings.Left(strErrDescription, 500) ?? "";
            using (var oConn = new SqlConnection(ConnectionString)) {
                // create a data adapter, set its select command properties
                var MyDataAdapter = new SqlDataAdapter();
                // The adapter only carries the command; nothing is filled, and ExecuteNonQuery
                // runs the procedure directly.
                MyDataAdapter.SelectCommand = new SqlCommand();
                MyDataAdapter.SelectCommand.CommandText = "sp_Add_DbLogs";
                MyDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                // UserId is always sent as 0. ProjId and ErrNumber are declared Int, so long
                // values outside the 32-bit range fail when the command runs.
                MyDataAdapter.SelectCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = 0;
                MyDataAdapter.SelectCommand.Parameters.Add("@AppCode", SqlDbType.VarChar).Value = strAppCode;
                MyDataAdapter.SelectCommand.Parameters.Add("@ProjId", SqlDbType.Int).Value = lngProjId;
                MyDataAdapter.SelectCommand.Parameters.Add("@SeverityCode", SqlDbType.VarChar).Value = strSeverityCode;
                MyDataAdapter.SelectCommand.Parameters.Add("@ErrSource", SqlDbType.VarChar).Value = strErrSource;
                MyDataAdapter.SelectCommand.Parameters.Add("@ErrNumber", SqlDbType.Int).Value = lngErrNumber;
                MyDataAdapter.SelectCommand.Parameters.Add("@Description", SqlDbType.VarChar).Value = strErrDescription;
                // open the connection
                oConn.Open();
                // set the connection to the data adapter command
                MyDataAdapter.SelectCommand.Connection = oConn;
                // execute this command
                MyDataAdapter.SelectCommand.ExecuteNonQuery();
                oConn.Close();
            }
        }

        public void WriteError(string strAppCode, long lngProjId, Exception ex, int lngErrNumber = 0, string strQueryString = "")
        {
            // This writes Exceptions, typically from com callable wrappers
            string StrSrc = string.Empty;
            string strMessagee = string.Empty;
            if (ex is not null) {
                StrSrc = ex.StackTrace;
                if (Operators.CompareString(strQueryString, "", false) != 0)
                    strMessagee = string.Format("/***/ QueryString: {0}{1}", strQueryString, "\r\n");
                strMessagee += string.Format("/***/ {0}: {1}{2}", ex.GetType().FullName, ex.Message, "\r\n");
                // Add inner exception
                var ieX = ex.InnerException;
                // Follows InnerException until it runs out. For example, an ArgumentException
                // wrapping an IOException yields two lines after the optional query-string line.
                while (ieX is not null) {
                    strMessagee += string.Format("/***/ {0}: {1}{2}", ieX.GetType().FullName, ieX.Message, "\r\n");
                    ieX = ieX.InnerException;
                }

            }
            // write to log
            using (var oConn = new SqlConnection(ConnectionString)) {
                // create a data adapter, set its select command properties
                var MyDataAdapter = new SqlDataAdapter();
                MyDataAdapter.SelectCommand = new SqlCommand();
                MyDataAdapter.SelectCommand.CommandText = "sp_Add_DbLogs";
                MyDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                MyDataAdapter.SelectCommand.Parameters.Add("@UserId", SqlDbType.Int).Value = 0;
                MyDataAdapter.SelectCommand.Parameters.Add("@AppCode", SqlDbType.VarChar).Value = strAppCode;
                MyDataAdapter.SelectCommand.Parameters.Add("@ProjId", SqlDbType.Int).Value = lngProjId;
                MyDataAdapter.SelectCommand.Parameters.Add("@SeverityCode", SqlDbType.VarChar).Value = "CR-Error";
                MyDataAdapter.SelectCommand.Parameters.Add("@ErrSource", SqlDbType.VarChar).Value = StrSrc;
                MyDataAdapter.SelectCommand.Parameters.Add("@ErrNumber", SqlDbType.Int).Value = lngErrNumber;
                MyDataAdapter.SelectCommand.Parameters.Add("@Description", SqlDbType.VarChar).Value = strMessagee;
                // open the connection
                oConn.Open();
                // set the connection to the data adapter command
                MyDataAdapter.SelectCommand.Connection = oConn;
                // execute this command
                MyDataAdapter.SelectCommand.ExecuteNonQuery();
                oConn.Close();
            }
        }

        /// <summary>
        /// Runs sp_CalculateCRViewHash for the view id and reports whether Hash equals the first
        /// column of the first row. Fill opens and closes the connection itself, so no explicit
        /// Open is needed.
        /// </summary>
        public bool CheckSecurity(string Hash, long CrViewId)
        {
            bool R;
            var DS = new DataSet();
            SqlParameter paramID;
            paramID = new SqlParameter("@CRViewId", CrViewId);
            using (var Conn = new SqlConnection(ConnectionString)) {
                // create a data adapter, set its select command properties
                var MyDataAdapter = new SqlDataAdapter();
                MyDataAdapter.SelectCommand = new SqlCommand();
                MyDataAdapter.SelectCommand.CommandText = "sp_CalculateCRViewHash";
                MyDataAdapter.SelectCommand.CommandType = CommandType.StoredProcedure;
                MyDataAdapter.SelectCommand.Parameters.Add(paramID);
                // set the connection to the data adapter command
                MyDataAdapter.SelectCommand.Connection = Conn;
                MyDataAdapter.Fill(DS, "Hash");
            }

            // The comparison is binary, so differences in case count. A result with no rows makes
            // Rows[0] throw instead of returning false.
            if (Operators.ConditionalCompareObjectEqual(Hash, DS.Tables["Hash"].Rows[0].ItemArray[0], false)) {
                R = true;
            }
            else {
                R = false;
            }

            return R;
        }
    }
}
