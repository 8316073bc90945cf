/*
 * Builds, without running them, ADO.NET commands for a set of deletion stored procedures, one
 * extension method on IDbConnection per procedure. Each method follows the same path: create a
 * command from the connection, point it at a fixed procedure name, join it to the shared
 * OrmLiteConfig.TSTransaction when that is set, add Int32 or string input parameters with DBNull
 * standing in for null arguments, write a debug log line, and return the command inside an
 * OrmLiteStoredProcedureWrapper. Only the procedure name and the parameter list differ between
 * methods. Running the command is left to the caller.
 */
using ServiceStack.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Linq.Expressions;
using ServiceStack.OrmLite;
using System.Data.SqlClient;
using ServiceStack.OrmLite.Dapper;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_Delete_Contacts with ContactId, ProjId and UpdateUserId, in that order;
        /// every argument is optional and defaults to null, so a call with no arguments still
        /// builds a command, with all three parameters sent as database NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteContacts(this IDbConnection dbConnection, Nullable<Int32> contactId = null, Nullable<Int32> projId = null, Nullable<Int32> updateUserId = null)
        {
            // The cast assumes the provider's command derives from DbCommand; if it does not, this
            // throws InvalidCastException before anything else is set up.
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_Contacts";
            command.CommandType = CommandType.StoredProcedure;
            // TSTransaction is static and read once, at build time, so a transaction must already
            // be open when this runs for the command to take part in it; one opened later is not
            // picked up. A non-null value that is not a DbTransaction makes the cast throw.
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            // A nullable int with a value is boxed as that int; without one, DBNull.Value is used
            // so the procedure receives SQL NULL. For example, contactId = 5 sends 5, and
            // contactId = null sends NULL. The trailing 0 is passed to CreateNewParameter with
            // every parameter in this class.
            command.Parameters.Add(CreateNewParameter(command, "ContactId", contactId.HasValue ? contactId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "ProjId", projId.HasValue ? projId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Joins every parameter into one debug line. Aggregate starts from an empty string and
            // prefixes each item with ", ", so contactId 5, projId null and updateUserId 7 produce
            // "dbo.sp_Delete_Contacts: , ContactId = '5', ProjId = '', UpdateUserId = '7'", where
            // a DBNull value prints as empty quotes. Parameter values appear in the log as plain
            // text.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The same command object goes into both the statement and the DbCommand property, so
            // changes made through one are seen through the other. Nothing here opens the
            // connection, executes the command or disposes it.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_CrView with one optional CrViewId; a null id reaches the
        /// procedure as NULL, not as zero.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCrView(this IDbConnection dbConnection, Nullable<Int32> crViewId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_CrView";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            // This is the only parameter, so the debug line for this method has a single entry,
            // such as ", CrViewId = '12'".
            command.Parameters.Add(CreateNewParameter(command, "CrViewId", crViewId.HasValue ? crViewId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_CustomFields with FieldId followed by UpdateUserId, both optional
        /// Int32 inputs built the same way as in the other methods.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCustomFields(this IDbConnection dbConnection, Nullable<Int32> fieldId = null, Nullable<Int32> updateUserId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_CustomFields";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "FieldId", fieldId.HasValue ? fieldId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // UpdateUserId is passed alongside the field id and is NULL when the caller omits it.
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_CustomFieldValues from an entity code and an id; it is the only
        /// method here that takes a string argument as well as an int.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCustomFieldValues(this IDbConnection dbConnection, string entityCode = null, Nullable<Int32> fKId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_CustomFieldValues";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            // Only a null string becomes DBNull; any other string, an empty one included, is sent
            // as given with DbType.String. The (object) cast lets ?? mix a string with
            // DBNull.Value.
            command.Parameters.Add(CreateNewParameter(command, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // FKId follows the usual nullable int pattern; with entityCode "X" and fKId null the
            // log reads ", EntityCode = 'X', FKId = ''".
            command.Parameters.Add(CreateNewParameter(command, "FKId", fKId.HasValue ? fKId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_DashboardPages with DashboardPageId and UpdateUserId, both
        /// optional.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDashboardPages(this IDbConnection dbConnection, Nullable<Int32> dashboardPageId = null, Nullable<Int32> updateUserId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_DashboardPages";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "DashboardPageId", dashboardPageId.HasValue ? dashboardPageId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_Delegates with a single optional DelegateId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDelegates(this IDbConnection dbConnection, Nullable<Int32> delegateId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_Delegates";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "DelegateId", delegateId.HasValue ? delegateId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_DeptApps with a single optional DeptAppId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDeptApps(this IDbConnection dbConnection, Nullable<Int32> deptAppId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_DeptApps";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "DeptAppId", deptAppId.HasValue ? deptAppId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_DeptBillings; it takes a DeptAppId, not a billing id, and sends
        /// it under the parameter name DeptAppId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDeptBillings(this IDbConnection dbConnection, Nullable<Int32> deptAppId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_DeptBillings";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "DeptAppId", deptAppId.HasValue ? deptAppId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_Depts with DeptId, ProjId and UpdateUserId, the same
        /// three-parameter shape as SpDeleteContacts, with any omitted id sent as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDepts(this IDbConnection dbConnection, Nullable<Int32> deptId = null, Nullable<Int32> projId = null, Nullable<Int32> updateUserId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_Depts";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "DeptId", deptId.HasValue ? deptId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "ProjId", projId.HasValue ? projId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_EmailBatches with a single optional EmailBatchId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEmailBatches(this IDbConnection dbConnection, Nullable<Int32> emailBatchId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_EmailBatches";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "EmailBatchId", emailBatchId.HasValue ? emailBatchId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_EmailStyleTemplates with a single optional EmailStyleTemplateId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEmailStyleTemplates(this IDbConnection dbConnection, Nullable<Int32> emailStyleTemplateId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_EmailStyleTemplates";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "EmailStyleTemplateId", emailStyleTemplateId.HasValue ? emailStyleTemplateId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_EmailTemplates with a single optional EmailTemplateId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEmailTemplates(this IDbConnection dbConnection, Nullable<Int32> emailTemplateId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_EmailTemplates";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "EmailTemplateId", emailTemplateId.HasValue ? emailTemplateId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_EscalationRuleActions with ActionId and UpdateUserId, both
        /// optional.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEscalationRuleActions(this IDbConnection dbConnection, Nullable<Int32> actionId = null, Nullable<Int32> updateUserId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_EscalationRuleActions";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "ActionId", actionId.HasValue ? actionId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_Delete_EscalationRules with RuleId and UpdateUserId, both optional; like
        /// every method here, it only builds the command and leaves running it to whoever holds the
        /// returned wrapper.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEscalationRules(this IDbConnection dbConnection, Nullable<Int32> ruleId = null, Nullable<Int32> updateUserId = null)
        {
            var command = (DbCommand) dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Delete_EscalationRules";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;
            command.Parameters.Add(CreateNewParameter(command, "RuleId", ruleId.HasValue ? ruleId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? updateUserId.GetValueOrDefault() : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Logging happens after all parameters are added, so the line lists RuleId before
            // UpdateUserId, the same order in which they were added.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
    }
}
