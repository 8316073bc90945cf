/*
 * Builds ready-to-run calls to four dbo.sp_Add_* stored procedures as extension methods on
 * IDbConnection. Every method follows the same steps. It creates a command from the connection and
 * points it at the procedure. It attaches the command to OrmLiteConfig.TSTransaction when that
 * shared static is set. It adds one input parameter per argument, plus an Int32 "retval"
 * parameter, logs the procedure name with all parameter values, and returns the command wrapped.
 * Nothing is executed here: the caller runs the returned wrapper and reads results back through
 * its DbCommand.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using ServiceStack.OrmLite;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Builds the call to dbo.sp_Add_PurgedTrials. Every argument is optional, and any argument
        /// left null reaches the procedure as SQL NULL, so the procedure alone decides which values
        /// it actually requires.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddPurgedTrials(this IDbConnection dbConnection, string appCode = null, string companyName = null, string deptName = null, string payerName = null, string payerEmail = null, string payerPhone = null, string payerAddress1 = null, string payerAddress2 = null, string payerCity = null, string payerState = null, string payerPostalCode = null, string payerCountry = null, DateTime? dateBegin = null, DateTime? dateEnd = null, string marketingCode = null)
        {
            // The cast assumes the provider's command derives from DbCommand, which
            // CreateNewParameter and the wrapper both take; a provider command that does not
            // derive from it throws InvalidCastException here.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_PurgedTrials";
            cmd.CommandType = CommandType.StoredProcedure;
            // The shared transaction is read once, while the command is built, so a transaction
            // set on OrmLiteConfig after this call is not picked up by the returned command; when
            // none is set, the command runs with no transaction.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The cast to object lets ?? combine the argument with DBNull.Value, which providers
            // send as SQL NULL; a null string therefore becomes a NULL input rather than being
            // skipped.
            cmd.Parameters.Add(cmd.CreateNewParameter("AppCode", (object)appCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("CompanyName", (object)companyName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DeptName", (object)deptName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerName", (object)payerName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerEmail", (object)payerEmail ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerPhone", (object)payerPhone ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerAddress1", (object)payerAddress1 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerAddress2", (object)payerAddress2 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerCity", (object)payerCity ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerState", (object)payerState ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerPostalCode", (object)payerPostalCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PayerCountry", (object)payerCountry ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // For a DateTime? argument the boxing does the null check: a dateBegin with no value
            // boxes to null and becomes DBNull.Value, while a dateBegin holding a value boxes to a
            // DateTime and is sent as DbType.DateTime.
            cmd.Parameters.Add(cmd.CreateNewParameter("DateBegin", (object)dateBegin ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DateEnd", (object)dateEnd ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("MarketingCode", (object)marketingCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // retval is declared InputOutput and seeded with 0, so it is sent into the procedure
            // and read back after execution from this same parameter object; it is matched by name
            // to the procedure's retval parameter.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // The log text is built on every call, whatever the log level, by folding each
            // parameter into a "Name = 'value'" pair starting from an empty string, so it begins
            // with a comma. For SpAddRecentItems with only itemType set to "Note", it reads
            // "dbo.sp_Add_RecentItems: , ItemType = 'Note', FKId = '', ... retval = '0'", because
            // DBNull formats as an empty string.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            // Statement and DbCommand share one command object, so output values such as retval,
            // read through DbCommand after the statement runs, are the values the procedure wrote;
            // the command is neither executed nor disposed here, which leaves both to the caller.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_QuickFormLinks. The string arguments are passed through
        /// unchecked, so any format they need is enforced only by the procedure, and any omitted
        /// argument arrives as SQL NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddQuickFormLinks(this IDbConnection dbConnection, int? formId = null, string linkName = null, string linkURL = null, string linkCountSQL = null, string displayIfMissing = null, int? updateUserId = null, string securityEntityCode = null, string securityAccess = null, string isSecurityAdmin = null, string andOrSecurityAdmin = null, string targetWindow = null, int? destinationFormId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_QuickFormLinks";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null int? boxes to null and is sent as SQL NULL; a value such as 42 boxes to an
            // int and goes out as DbType.Int32.
            cmd.Parameters.Add(cmd.CreateNewParameter("FormId", (object)formId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("LinkName", (object)linkName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("LinkURL", (object)linkURL ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("LinkCountSQL", (object)linkCountSQL ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DisplayIfMissing", (object)displayIfMissing ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("SecurityEntityCode", (object)securityEntityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("SecurityAccess", (object)securityAccess ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("IsSecurityAdmin", (object)isSecurityAdmin ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("AndOrSecurityAdmin", (object)andOrSecurityAdmin ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("TargetWindow", (object)targetWindow ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DestinationFormId", (object)destinationFormId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // If the procedure never assigns retval, the value read back after execution is the 0
            // seeded here, so a 0 does not by itself show that the procedure set a result.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_QuickForms, passing its twenty-one optional arguments as
        /// input parameters in declaration order, followed by retval.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddQuickForms(this IDbConnection dbConnection, string formCaption = null, string formName = null, string helpURL = null, string className = null, string tableName = null, string pKName = null, string hasChildForm = null, string comboBoxType = null, string dateFormat = null, string canAdd = null, string canUpdate = null, string canDelete = null, int? updateUserId = null, string formCaptionQuickEdit = null, string entityCode = null, string behaviors = null, string listTypeCode = null, int? partnerId = null, string defaultWhereClause = null, string defaultOrderBy = null, string dataSource = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_QuickForms";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            cmd.Parameters.Add(cmd.CreateNewParameter("FormCaption", (object)formCaption ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("FormName", (object)formName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("HelpURL", (object)helpURL ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // The C# argument className is sent under the procedure parameter name "Class". It is
            // the only argument in these methods whose name differs from its parameter in more
            // than letter case, so renaming either side must keep this string in step.
            cmd.Parameters.Add(cmd.CreateNewParameter("Class", (object)className ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("TableName", (object)tableName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PKName", (object)pKName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("HasChildForm", (object)hasChildForm ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("ComboBoxType", (object)comboBoxType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DateFormat", (object)dateFormat ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("CanAdd", (object)canAdd ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("CanUpdate", (object)canUpdate ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("CanDelete", (object)canDelete ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("FormCaptionQuickEdit", (object)formCaptionQuickEdit ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("Behaviors", (object)behaviors ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("ListTypeCode", (object)listTypeCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("PartnerId", (object)partnerId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DefaultWhereClause", (object)defaultWhereClause ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DefaultOrderBy", (object)defaultOrderBy ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("DataSource", (object)dataSource ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_RecentItems. A call that sets only itemType sends five
        /// NULL inputs plus retval 0, because every other argument defaults to null and is
        /// converted to DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddRecentItems(this IDbConnection dbConnection, string itemType = null, int? fKId = null, string itemDescription = null, int? userId = null, int? projId = null, string subType = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_RecentItems";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            cmd.Parameters.Add(cmd.CreateNewParameter("ItemType", (object)itemType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // fKId keeps the same null handling as the other int? arguments: no value boxes to
            // null and becomes DBNull.Value, while a set value is sent as DbType.Int32 under the
            // name "FKId".
            cmd.Parameters.Add(cmd.CreateNewParameter("FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("ItemDescription", (object)itemDescription ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("SubType", (object)subType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
    }
}
