/*
 * Builds, for each of several dbo.sp_GetForUpdate_* stored procedures, a command object bound to
 * the caller's connection, without running it. Every method follows the same path: it creates a
 * command, names the procedure, picks up the ambient transaction from OrmLiteConfig.TSTransaction
 * when one is set, adds typed input parameters, logs the call at debug level and returns an
 * OrmLiteStoredProcedureWrapper holding both a statement over the command and the command itself.
 * No state is kept between calls beyond that shared static transaction setting. Running, reading
 * and disposing the command are all left to whoever receives the wrapper.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ServiceStack.Text;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_CustomFields with one nullable FieldId input, leaving the
        /// connection state untouched; whether the connection must be open only matters once the
        /// caller runs the returned command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCustomFields(this IDbConnection dbConnection, int? fieldId=null)
        {
            // The explicit cast throws InvalidCastException if the provider's IDbCommand does not
            // derive from DbCommand, which every later step relies on for Parameters and
            // Transaction.
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_CustomFields";
            dbCmd.CommandType = CommandType.StoredProcedure;
            // Enlists the command in the shared ambient transaction when one is set; otherwise the
            // transaction is cleared to null, so the call runs outside any transaction the
            // connection might hold elsewhere.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The (object) cast gives both branches of the conditional a common type, since int
            // and DBNull have none; a null fieldId sends DBNull, while 0 still has a value and is
            // sent as 0.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "FieldId", paramValue: fieldId.HasValue ? fieldId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            // The Aggregate seed is empty and each item is prefixed with ", ", so the text always
            // starts with a comma, e.g. "dbo.sp_GetForUpdate_CustomFields: , FieldId = '7'"; a
            // DBNull value prints as FieldId = ''.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command is handed back unexecuted inside the wrapper; nothing in this method
            // disposes it, so its lifetime belongs to the caller.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_CustomFieldValues with two inputs, EntityCode and FKId,
        /// added in that order; either may be left null to pass DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCustomFieldValues(this IDbConnection dbConnection, string entityCode=null, int? fKId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_CustomFieldValues";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Only a null entityCode becomes DBNull; an empty string is not null and is passed
            // through unchanged as an empty value.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "EntityCode", paramValue: entityCode == null ? DBNull.Value : (object)entityCode, paramDirection: ParameterDirection.Input, paramType: DbType.String, size: 0));
            // As with the other integer ids, a missing fKId maps to DBNull and a value of 0 is
            // sent as 0.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "FKId", paramValue: fKId.HasValue ? fKId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            // With both inputs set the log reads like "dbo.sp_GetForUpdate_CustomFieldValues: ,
            // EntityCode = 'X', FKId = '3'", listing parameters in the order they were added.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_DashboardPages with a single nullable DashboardPageId
        /// input, using the same command, transaction, logging and wrapper steps as the methods
        /// above.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateDashboardPages(this IDbConnection dbConnection, int? dashboardPageId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_DashboardPages";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null dashboardPageId is sent as DBNull rather than omitted, so the parameter is
            // always present on the command.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "DashboardPageId", paramValue: dashboardPageId.HasValue ? dashboardPageId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Delegates with a single nullable DelegateId input,
        /// following the shared build, enlist, log and wrap sequence.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateDelegates(this IDbConnection dbConnection, int? delegateId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_Delegates";
            dbCmd.CommandType = CommandType.StoredProcedure;
            // Reads the static ambient transaction at build time, so a transaction set after this
            // call is not picked up by the returned command.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "DelegateId", paramValue: delegateId.HasValue ? delegateId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_DeptApps with a single nullable DeptAppId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateDeptApps(this IDbConnection dbConnection, int? deptAppId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_DeptApps";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "DeptAppId", paramValue: deptAppId.HasValue ? deptAppId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_DeptBillings; its only input is named DeptAppId and is
        /// filled from the deptAppId argument.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateDeptBillings(this IDbConnection dbConnection, int? deptAppId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_DeptBillings";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The parameter name here is DeptAppId, the same name used by SpGetForUpdateDeptApps,
            // and it carries deptAppId or DBNull when that is null.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "DeptAppId", paramValue: deptAppId.HasValue ? deptAppId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Depts with a single nullable DeptId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateDepts(this IDbConnection dbConnection, int? deptId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_Depts";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "DeptId", paramValue: deptId.HasValue ? deptId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_EmailBatches with a single nullable EmailBatchId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateEmailBatches(this IDbConnection dbConnection, int? emailBatchId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_EmailBatches";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Every integer parameter in this class is declared DbType.Int32 with size 0, so
            // values outside the int range cannot reach it from these int? arguments.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "EmailBatchId", paramValue: emailBatchId.HasValue ? emailBatchId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_EmailStyleTemplates with a single nullable
        /// EmailStyleTemplateId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateEmailStyleTemplates(this IDbConnection dbConnection, int? emailStyleTemplateId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_EmailStyleTemplates";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "EmailStyleTemplateId", paramValue: emailStyleTemplateId.HasValue ? emailStyleTemplateId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_EmailTemplates with a single nullable EmailTemplateId
        /// input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateEmailTemplates(this IDbConnection dbConnection, int? emailTemplateId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_EmailTemplates";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "EmailTemplateId", paramValue: emailTemplateId.HasValue ? emailTemplateId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_EscalationRuleActions; the argument actionId is passed
        /// under the parameter name ActionId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateEscalationRuleActions(this IDbConnection dbConnection, int? actionId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_EscalationRuleActions";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "ActionId", paramValue: actionId.HasValue ? actionId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_EscalationRules; the argument ruleId is passed under the
        /// parameter name RuleId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateEscalationRules(this IDbConnection dbConnection, int? ruleId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_EscalationRules";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "RuleId", paramValue: ruleId.HasValue ? ruleId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_FastEditAudits with a single nullable FastEditAuditId
        /// input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFastEditAudits(this IDbConnection dbConnection, int? fastEditAuditId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_FastEditAudits";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "FastEditAuditId", paramValue: fastEditAuditId.HasValue ? fastEditAuditId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_FieldBasedValues with three inputs added in order:
        /// LinkedFormName, LinkedColName and LinkedId; any of them may be left null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFieldBasedValues(this IDbConnection dbConnection, string linkedFormName=null, string linkedColName=null, int? linkedId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_FieldBasedValues";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Both string inputs use DbType.String with size 0; a null name becomes DBNull while
            // an empty string is kept as is.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "LinkedFormName", paramValue: linkedFormName == null ? DBNull.Value : (object)linkedFormName, paramDirection: ParameterDirection.Input, paramType: DbType.String, size: 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "LinkedColName", paramValue: linkedColName == null ? DBNull.Value : (object)linkedColName, paramDirection: ParameterDirection.Input, paramType: DbType.String, size: 0));
            // With only linkedId = 12 supplied, the debug line would read ", LinkedFormName = '',
            // LinkedColName = '', LinkedId = '12'" after the procedure name, since DBNull prints
            // as empty text.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "LinkedId", paramValue: linkedId.HasValue ? linkedId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_FileExchanges with a single nullable FileId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFileExchanges(this IDbConnection dbConnection, int? fileId=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_GetForUpdate_FileExchanges";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null fileId goes to the procedure as DBNull; the command text, type and
            // transaction were already set above, so only the parameter list differs from the
            // other single-id methods.
            dbCmd.Parameters.Add(CreateNewParameter(dbCommand: dbCmd, paramName: "FileId", paramValue: fileId.HasValue ? fileId.Value : (object)DBNull.Value, paramDirection: ParameterDirection.Input, paramType: DbType.Int32, size: 0));

            // The message is built eagerly with string interpolation before Log.Debug is called,
            // so the formatting cost is paid even when debug output is off.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select((x) => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // As in every method here, the same DbCommand instance is stored both inside the
            // OrmLiteSPStatement and on the wrapper's DbCommand property.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

    }

}
