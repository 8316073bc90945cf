/*
 * Builds SQL Server stored-procedure calls without running them. The procedures clone audits,
 * project plans, task costs and app settings, copy choice lists, custom fields, escalation rules
 * and folders between projects, compare a current password and convert contacts. Each extension
 * method on IDbConnection takes the same path. It creates a command on the connection, names the
 * procedure, enlists the command in the shared OrmLiteConfig.TSTransaction when one is set, adds
 * parameters through CreateNewParameter, writes a debug line and returns the command inside an
 * OrmLiteStoredProcedureWrapper. Executing the command, reading any retval and disposing it are
 * left to the caller, while the connection and any shared transaction are still open.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Linq;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Wraps dbo.sp_Clone_Audits with an entity code, old and new foreign key ids and a project
        /// id. Every argument is optional. An omitted one is still added with DBNull.Value, so with
        /// SqlClient the procedure receives an explicit NULL rather than its own declared default.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCloneAudits(
            this IDbConnection dbConnection, string entityCode = null
            , int? originalFKId = null
            , int? newFKId = null
            , int? projId = null)
        {
            // The cast assumes the provider's command derives from DbCommand, as SqlCommand does;
            // otherwise it throws InvalidCastException. The command is created here but never
            // executed or disposed in this method.
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Clone_Audits";
            command.CommandType = CommandType.StoredProcedure;
            // Reads the shared transaction once, at build time, so a transaction begun after this
            // call is not picked up. With SqlClient, a command on a connection that has a pending
            // transaction fails at execution unless it is enlisted like this. A non-null value
            // that is not a DbTransaction throws InvalidCastException.
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Casting to object lets ?? fall back to DBNull.Value. Each argument is sent whether
            // or not it was given, so every input parameter below is always present on the
            // command.
            command.Parameters.Add(CreateNewParameter(command, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // For example, originalFKId 7 is sent as the Int32 7, while an omitted originalFKId is
            // sent as DBNull.Value.
            command.Parameters.Add(CreateNewParameter(command, "OriginalFKId", (object)originalFKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "NewFKId", (object)newFKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // Joins every parameter as Name = 'value' behind a comma. Aggregate starts from
            // string.Empty, so the text after the colon begins with a separator. For example,
            // arguments A, 1, 2, 3 log "dbo.sp_Clone_Audits: , EntityCode = 'A', OriginalFKId =
            // '1', NewFKId = '2', ProjId = '3'", with values unmasked.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The same command instance goes to OrmLiteSPStatement and to DbCommand. Callers reach
            // its parameters, such as a retval output, through DbCommand.
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Takes source and destination plan ids, a project id and an update user id, all Int32,
        /// and builds dbo.sp_Clone_ProjectPlan the same way as SpCloneAudits. No output parameter
        /// is added, so nothing comes back through the parameter collection.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCloneProjectPlan(
            this IDbConnection dbConnection
            , int? sourceProjPlanId = null
            , int? destinationProjPlanId = null
            , int? projId = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Clone_ProjectPlan";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceProjPlanId", (object)sourceProjPlanId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationProjPlanId", (object)destinationProjPlanId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Unlike the two clone methods above, adds a retval parameter after the three inputs, so a
        /// value can come back from dbo.sp_Clone_TaskCosts.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCloneTaskCosts(
            this IDbConnection dbConnection
            , int? sourceTaskId = null
            , int? destinationTaskId = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Clone_TaskCosts";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceTaskId", (object)sourceTaskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationTaskId", (object)destinationTaskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // retval is InputOutput and starts at 0, so 0 is sent in and is still what the caller
            // reads if the procedure never assigns it. With SqlClient the value is read from
            // DbCommand.Parameters after execution, once any data reader has been closed.
            command.Parameters.Add(CreateNewParameter(command, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Takes source and target app codes as strings and an update user id. Either code left at
        /// its null default reaches dbo.sp_CloneAppSettings as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCloneAppSettings(
            this IDbConnection dbConnection
            , string appCodeSource = null
            , string appCodeTarget = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_CloneAppSettings";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "AppCodeSource", (object)appCodeSource ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "AppCodeTarget", (object)appCodeTarget ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Sends the user id and the password text as given to dbo.sp_CompareCurrPassword, so any
        /// comparison happens in the procedure. retval is the only output this method sets up.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCompareCurrPassword(
            this IDbConnection dbConnection
            , int? userId = null
            , string password = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_CompareCurrPassword";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "Password", (object)password ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // Its meaning after execution is decided by the procedure, not by this method. It is
            // logged as '0' because the log line runs before execution.
            command.Parameters.Add(CreateNewParameter(command, "retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Unlike the other log lines, replaces the value of the parameter named exactly
            // "Password" with ***. So userId 5 logs ", UserId = '5', Password = '***', retval =
            // '0'". Renaming that parameter in the Add call without changing this check would
            // write the password to the debug log.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "Password" ? "***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Takes no arguments. The command carries only the procedure name and the optional
        /// transaction, with no parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpConvertContacts(
            this IDbConnection dbConnection)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_ConvertContacts";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;



            // With an empty parameter collection Aggregate returns its seed unchanged, so this
            // logs just "dbo.sp_ConvertContacts: " with nothing after the colon.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Passes a source and destination project id, validationTypes as a single string and an
        /// update user id. Any list format inside validationTypes is up to the procedure and is not
        /// checked here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCopyChoiceListsToProject(
            this IDbConnection dbConnection
            , int? sourceProjectId = null
            , int? destinationProjectId = null
            , string validationTypes = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Copy_ChoiceListsToProject";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceProjectId", (object)sourceProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationProjectId", (object)destinationProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "ValidationTypes", (object)validationTypes ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Has five inputs, the most of any method here: the two project ids, an entity code, a
        /// string of field numbers and an update user id. It has no output parameter.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCopyCustomFieldsToProject(
            this IDbConnection dbConnection
            , int? sourceProjectId = null
            , int? destinationProjectId = null
            , string entityCode = null
            , string fieldNumbersToCopy = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Copy_CustomFieldsToProject";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceProjectId", (object)sourceProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationProjectId", (object)destinationProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // fieldNumbersToCopy goes as one DbType.String value, so the caller builds the list
            // text and nothing in this method validates or splits it.
            command.Parameters.Add(CreateNewParameter(command, "FieldNumbersToCopy", (object)fieldNumbersToCopy ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Has the same shape as SpCopyChoiceListsToProject, with ruleIdsToCopy in place of
        /// validationTypes. A null ruleIdsToCopy is sent as NULL, and how that is treated is
        /// decided by the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCopyEscalationRulesToProject(
            this IDbConnection dbConnection
            , int? sourceProjectId = null
            , int? destinationProjectId = null
            , string ruleIdsToCopy = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Copy_EscalationRulesToProject";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceProjectId", (object)sourceProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationProjectId", (object)destinationProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Like the other string inputs, its length is not limited here before it is added.
            command.Parameters.Add(CreateNewParameter(command, "RuleIdsToCopy", (object)ruleIdsToCopy ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }
        /// <summary>
        /// Copies for one entity code between two projects. entityCode is the only string input and
        /// comes third, after the project ids, the same order as in SpCopyCustomFieldsToProject.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpCopyFoldersToProject(
            this IDbConnection dbConnection
            , int? sourceProjectId = null
            , int? destinationProjectId = null
            , string entityCode = null
            , int? updateUserId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Copy_FoldersToProject";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ?(DbTransaction)OrmLiteConfig.TSTransaction : null;

            command.Parameters.Add(CreateNewParameter(command, "SourceProjectId", (object)sourceProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "DestinationProjectId", (object)destinationProjectId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(CreateNewParameter(command, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // Logs the four inputs in the order they were added. Because this happens before
            // execution, a debug line does not show whether the procedure later succeeded.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command)
                , DbCommand = command
            };
        }

    }
}
