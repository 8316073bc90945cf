/*
 * Builds ready-to-run commands for six add-style stored procedures, one extension method on
 * IDbConnection per procedure, and executes none of them. Every method follows the same sequence:
 * create a command from the connection, name the procedure, join OrmLiteConfig.TSTransaction when
 * one is set, add one typed input parameter per argument with null sent as DBNull.Value, log the
 * call at debug level, then return an OrmLiteStoredProcedureWrapper holding the command and an
 * OrmLiteSPStatement built over it. Four methods also add an InputOutput "retval" parameter for
 * the caller to read after execution. The traceability-link and version-log methods do not add
 * one.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using ServiceStack;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;
    using ServiceStack.OrmLite.Dapper;
    using System;
    using System.Data;
    using System.Linq;
    using System.Data.Common;
    using ServiceStack.Text;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, and any left null reaches the procedure as DBNull.Value, so
        /// the procedure decides what a missing value means. linkedFKIds is a single string rather
        /// than a collection, so however many linked ids the caller packs into it travel as one
        /// parameter value. No retval parameter is added, so this command gives callers no return
        /// code through its parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTraceabilityLinksBulk(this IDbConnection dbConnection, int? projId = null, string entityCode = null, int? fKId = null, string linkedEntityCode = null, string linkedFKIds = null, string linkType = null, int? updateUserId = null)
        {
            // The cast throws InvalidCastException if the connection's provider returns an
            // IDbCommand that does not derive from DbCommand. The later DbParameter handling in
            // the log line relies on this concrete type.
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_TraceabilityLinksBulk";
            dbCmd.CommandType = CommandType.StoredProcedure;
            // When OrmLiteConfig.TSTransaction is set, the command joins that transaction, so its
            // work commits or rolls back together with whatever else ran in it. When the property
            // is null, the command runs with no transaction attached.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The (object) cast gives both sides of ?? a common type. For example, projId = 5
            // becomes a boxed 5, while projId = null becomes DBNull.Value. That way the parameter
            // carries an explicit database NULL instead of a null Value.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FKId", fKId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("LinkedEntityCode", linkedEntityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("LinkedFKIds", linkedFKIds ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("LinkType", linkType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));

            // Builds the debug text from every parameter in the order it was added. Aggregate
            // starts from string.Empty and prefixes each entry with ", ", so the text reads like
            // "dbo.sp_Add_TraceabilityLinksBulk: , ProjId = '7', EntityCode = 'X', ...". Parameter
            // values are written into the log as they are.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Nothing has executed at this point. The returned wrapper carries the live command,
            // and the caller decides when to run it and when to dispose it.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Five optional inputs plus retval. paramValue is always declared as DbType.String,
        /// whatever kind of value it holds, so any conversion to another type has to happen inside
        /// the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddUserRptParamItems(this IDbConnection dbConnection, int? userRptParamId = null, int? rptParamId = null, string paramValue = null, int? createUserId = null, int? updateUserId = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_UserRptParamItems";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserRptParamId", userRptParamId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("RptParamId", rptParamId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ParamValue", paramValue ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CreateUserId", createUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // retval starts at 0 and is InputOutput, so the procedure may overwrite it. After
            // executing the command, the caller reads the outcome from
            // DbCommand.Parameters["retval"].Value. If the procedure never assigns it, the value
            // read back is the 0 sent in.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Same construction as the item method above, with report, project, user and title inputs
        /// plus both user-id fields. The retval parameter is read back the same way once the caller
        /// executes the command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddUserRptParams(this IDbConnection dbConnection, int? rptId = null, int? projId = null, int? userId = null, string title = null, int? createUserId = null, int? updateUserId = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_UserRptParams";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("RptId", rptId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CreateUserId", createUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// The widest method here, with eleven optional inputs. Nine are declared as strings and
        /// two as Int32. isNonStandard is a string, not a bool, so callers must pass whatever text
        /// form the procedure expects. sortOrder is only sent when supplied; otherwise it goes as
        /// NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddValidations(this IDbConnection dbConnection, string appCode = null, int? projId = null, string validationType = null, string code = null, string description = null, string grouping1 = null, string grouping2 = null, int? sortOrder = null, int? updateUserId = null, string isNonStandard = null, string description2 = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_Validations";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ValidationType", validationType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Code", code ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Grouping1", grouping1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Grouping2", grouping2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("SortOrder", sortOrder ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsNonStandard", isNonStandard ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Description2", description2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // The retval parameter is added last, after all eleven inputs, and is read back after
            // execution as in the other methods that add one.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// The version number arrives as three separate integers, so a version 2.5.13 is passed as
        /// major = 2, minor = 5, revision = 13. Each part is optional, and any part left null is
        /// sent as NULL on its own. No retval parameter is added here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddVersionLogs(this IDbConnection dbConnection, int? major = null, int? minor = null, int? revision = null, string sQLFileName = null, string updateUserName = null, DateTime? dateCreated = null, DateTime? dateExecuted = null, string description = null, string changeType = null, int? fKId = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_VersionLogs";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Major", major ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Minor", minor ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Revision", revision ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("SQLFileName", sQLFileName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserName", updateUserName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // DbType.DateTime is declared explicitly for both date parameters, so a supplied
            // DateTime is sent with that type rather than one inferred from the value. A null date
            // still becomes DBNull.Value.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateCreated", dateCreated ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateExecuted", dateExecuted ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ChangeType", changeType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FKId", fKId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Eight optional inputs plus retval. status, statusTransition, statusTemporalTransition
        /// and isAllowed are all plain strings, so any check on which values are acceptable happens
        /// in the procedure, not here. The two user ids are sent as Int32 or as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddWorkflows(this IDbConnection dbConnection, string formName = null, int? projId = null, string status = null, string statusTransition = null, string isAllowed = null, int? updateUserId = null, int? assigneeUserId = null, string statusTemporalTransition = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_Workflows";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Status", status ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("StatusTransition", statusTransition ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsAllowed", isAllowed ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AssigneeUserId", assigneeUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("StatusTemporalTransition", statusTemporalTransition ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // As in the other methods that add it, retval starts at 0 and is InputOutput, so the
            // caller can read the procedure's result code after execution.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            // The log text is built from the parameter list, including retval at its starting
            // value of 0, because logging happens before any execution.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The same DbCommand instance is referenced both by the statement and by the wrapper's
            // DbCommand property. Parameters read through either one after execution reflect the
            // same values.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

    }
}
