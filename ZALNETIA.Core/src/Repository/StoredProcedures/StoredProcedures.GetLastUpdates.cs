/*
 * Builds stored procedure calls as extension methods on a database connection, with one method per
 * procedure in the dbo schema. Each method follows the same path. It creates a command from the
 * connection and marks it as a stored procedure. It enlists the command in the ambient OrmLite
 * transaction if one is set, adds one input parameter per argument, writes a debug log line and
 * wraps the command for the caller. Nothing is executed here, and the returned wrapper carries the
 * prepared command. Three of the methods also add an integer "retval" parameter that the procedure
 * can write back.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using ServiceStack;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_UserRptParamItems with its single UserRptParamItemId
        /// argument. Leaving the argument out or passing null still adds the parameter, with a
        /// database NULL as its value, so the procedure always receives exactly one argument.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateUserRptParamItems(this IDbConnection dbConnection
            , int? userRptParamItemId = null)
        {
            // The command is cast to DbCommand because the wrapper, OrmLiteSPStatement and the
            // logging below all work with the DbCommand and DbParameter types. If a provider's
            // CreateCommand returns a command that is not a DbCommand, this cast throws
            // InvalidCastException before anything else runs.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetForUpdate_UserRptParamItems";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Reads the shared static OrmLiteConfig.TSTransaction so the command joins the
            // transaction currently held there. With none set, the command gets no transaction. A
            // non-null value must be a DbTransaction, otherwise the cast throws.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The nullable int is boxed to object so that the ?? operator can fall back to
            // DBNull.Value, the ADO.NET marker for SQL NULL. Every argument in this file goes
            // through the same conversion.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserRptParamItemId", (object)userRptParamItemId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Logs the procedure name followed by each parameter as Name = 'value'. The fold
            // starts from an empty string and puts ", " before every item, so the text begins with
            // a comma. With userRptParamItemId 7 it reads "dbo.sp_GetForUpdate_UserRptParamItems:
            // , UserRptParamItemId = '7'". A null argument shows as empty quotes because
            // DBNull.Value converts to an empty string. The line is built before execution, so an
            // InputOutput parameter shows its starting value.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The statement and the raw command are both built from the same DbCommand instance.
            // Parameters added here, including any output parameter, therefore stay reachable
            // through the wrapper's DbCommand.
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            // The command is returned without being executed or disposed here.
            return sqlCommand;
        }

        /// <summary>
        /// Same shape as the method above, for dbo.sp_GetForUpdate_UserRptParams. It takes a single
        /// optional UserRptParamId that becomes NULL when omitted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateUserRptParams(this IDbConnection dbConnection
            , int? userRptParamId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetForUpdate_UserRptParams";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserRptParamId", (object)userRptParamId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Validations with one optional ValidationId. A null value is
        /// sent as a database NULL, and what the procedure does with a NULL id is decided on the
        /// database side.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateValidations(this IDbConnection dbConnection
            , int? validationId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetForUpdate_Validations";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ValidationId", (object)validationId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Workflows with one optional WorkflowId. It is built and
        /// logged exactly like the other single-id methods in this file.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateWorkflows(this IDbConnection dbConnection
            , int? workflowId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetForUpdate_Workflows";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "WorkflowId", (object)workflowId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_WorkHours, whose only argument WorkHoursId is typed Int32
        /// like the other id parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateWorkHours(this IDbConnection dbConnection
            , int? workHoursId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetForUpdate_WorkHours";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "WorkHoursId", (object)workHoursId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetItemsForSynch with two parameters added in the order ItemId, then
        /// EntityCode. Both arguments default to null, so a call with no arguments still sends two
        /// NULL parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetItemsForSynch(this IDbConnection dbConnection
            , int? itemId = null
            , string entityCode = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetItemsForSynch";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ItemId", (object)itemId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // EntityCode is sent as DbType.String, the ADO.NET Unicode string type. An empty
            // string is passed as it is and is not turned into NULL, because only null triggers
            // the DBNull fallback.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetLastEntityUpdates with an optional DateFrom. A null value sends NULL
        /// instead of a date.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLastEntityUpdates(this IDbConnection dbConnection
            , DateTimeOffset? dateFrom = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetLastEntityUpdates";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // DateFrom is typed DbType.DateTimeOffset, so the offset travels with the value: 10:00
            // at +02:00 stays distinct from 10:00 at +00:00. The preference method below takes a
            // plain DateTime instead.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateFrom", (object)dateFrom ?? DBNull.Value, ParameterDirection.Input, DbType.DateTimeOffset, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetLastPersonPrivsUpdates with UserId and ProjId. Either may be null, in
        /// which case it is sent as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLastPersonPrivsUpdates(this IDbConnection dbConnection
            , int? userId = null
            , int? projId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetLastPersonPrivsUpdates";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetLastPreferenceUpdates. Unlike the entity-updates method, its DateFrom
        /// is a DateTime rather than a DateTimeOffset.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLastPreferenceUpdates(this IDbConnection dbConnection
            , DateTime? dateFrom = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetLastPreferenceUpdates";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // DbType.DateTime carries no offset, so a local value and a UTC value with the same
            // clock reading are sent alike.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateFrom", (object)dateFrom ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetLinkedItemDates. Its argument order is code first, then id, the
        /// reverse of SpGetItemsForSynch, which matters to callers passing arguments by position.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLinkedItemDates(this IDbConnection dbConnection
            , string linkedItemCode = null
            , int? linkedItemId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetLinkedItemDates";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedItemCode", (object)linkedItemCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedItemId", (object)linkedItemId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetLock with four optional inputs plus an extra "retval" parameter, so
        /// the procedure's integer result travels back on the command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLock(this IDbConnection dbConnection
            , string entityCode = null
            , int? fKId = null
            , int? lockedBy = null
            , DateTime? dateUpdated = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetLock";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LockedBy", (object)lockedBy ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateUpdated", (object)dateUpdated ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            // retval is InputOutput rather than Output and starts at 0, so the procedure receives
            // 0 as its input value. The debug line below logs it as '0' because the logging
            // happens before execution.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetOrCreate_Folder with ProjId, FullFolderName as a single string,
        /// EntityCode and UpdateUserId. Like SpGetLock, it also adds a retval InputOutput
        /// parameter.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetOrCreateFolder(this IDbConnection dbConnection
            , int? projId = null
            , string fullFolderName = null
            , string entityCode = null
            , int? updateUserId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetOrCreate_Folder";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FullFolderName", (object)fullFolderName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // retval is added last, after the four inputs, and starts at 0. Its returned value
            // sits on the wrapper's DbCommand once the statement has executed.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetPersonDeptAdmin with UserId and DeptId. Like SpGetLock and
        /// SpGetOrCreateFolder, it adds a retval InputOutput parameter starting at 0.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonDeptAdmin(this IDbConnection dbConnection
            , int? userId = null
            , int? deptId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetPersonDeptAdmin";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The procedure's integer answer comes back through this parameter under the name
            // "retval", so renaming it here changes the name that any reader of the result must
            // look up.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

        /// <summary>
        /// Prepares dbo.sp_GetPersonDeptsLastLogin with a single optional UserId. It has no output
        /// parameter, so any result comes back only through what the executed statement returns.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonDeptsLastLogin(this IDbConnection dbConnection
            , int? userId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_GetPersonDeptsLastLogin";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A null userId is sent as NULL, the same fallback used for every argument in this
            // file.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            var sqlCommand = new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
            return sqlCommand;
        }

    }
}
