/*
 * Builds ADO.NET commands for a set of database stored procedures without running them, and
 * returns each one inside an OrmLiteStoredProcedureWrapper. Every method takes the same path:
 * create a command on the given connection, name the procedure, enlist the command in
 * OrmLiteConfig.TSTransaction when that is set, add one parameter per argument through
 * CreateNewParameter, write a debug line listing the parameter values, and return the wrapper. An
 * argument left null is still sent, as DBNull, so every declared parameter reaches the procedure.
 * Executing the command and reading back any InputOutput values are left to the caller.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_ProcessDuplicatedEmailBatches with four optional inputs and a retval
        /// parameter. All arguments default to null, so a bare call sends NULL for each input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpProcessDuplicatedEmailBatches(this IDbConnection dbConnection, int? batchId = null, string emailSubject = null, string sendToFilterSql = null, int? nbrRecipients = null)
        {
            // IDbConnection.CreateCommand returns an IDbCommand; the cast to DbCommand throws
            // InvalidCastException for a provider whose commands do not derive from DbCommand. The
            // DbCommand type is needed because the wrapper stores it and the log reads Parameters
            // as DbParameter.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            // With CommandType.StoredProcedure, CommandText holds only the schema-qualified
            // procedure name, not SQL text, so renaming the procedure in the database means
            // changing this string.
            cmd.CommandText = "dbo.sp_ProcessDuplicatedEmailBatches";
            cmd.CommandType = CommandType.StoredProcedure;

            // Enlists the command in the shared OrmLiteConfig.TSTransaction when one exists, so
            // the procedure's changes commit or roll back with it. When none exists, Transaction
            // is set to null and the command runs on its own.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Both branches are cast to object because a conditional expression needs one common
            // type and int and DBNull have none. Example: batchId 42 sends 42, while batchId null
            // sends DBNull.Value, which the database sees as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "BatchId", batchId.HasValue ? (object)batchId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The cast to object lets ?? pick between a string and DBNull.Value. Only null becomes
            // DBNull; an empty string is sent as it is.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EmailSubject", (object)emailSubject ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "SendToFilterSql", (object)sendToFilterSql ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "NbrRecipients", nbrRecipients.HasValue ? (object)nbrRecipients.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // InputOutput with a starting value of 0. After execution the value the procedure
            // leaves in it can be read from DbCommand.Parameters on the returned wrapper.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Joins "Name = 'Value'" for each parameter after the procedure name. DBNull prints as
            // empty, so a null batchId appears as BatchId = ''. The log is written before
            // execution, so retval always shows its starting 0.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    // The fold starts from string.Empty and prefixes ", " at every step. With two
                    // parameters A=1 and B=2 the text after the colon is ", A = '1', B = '2'".
                    return string.Format("{0}, {1}", logText, next);
                })));

            // Statement and DbCommand are set from the same command object, so parameter values
            // read through either one match.
            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_PurgeFilesWithExpiredDate, which takes no parameters. The caller
        /// supplies the connection and decides when to run the command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpPurgeFilesWithExpiredDate(this IDbConnection dbConnection)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_PurgeFilesWithExpiredDate";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The parameter collection is empty here, so Aggregate returns its seed and the debug
            // line is the procedure name followed by ": " and nothing else.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RefreshAllViews with no parameters. It follows the same build, enlist
        /// and log steps as the other methods, and only the procedure name differs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRefreshAllViews(this IDbConnection dbConnection)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RefreshAllViews";
            cmd.CommandType = CommandType.StoredProcedure;

            // A caller that runs this inside a TSTransaction shares that transaction's commit or
            // rollback.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_ReleaseAllLocksByUserId for a single user id passed as LockedBy.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpReleaseAllLocksByUserId(this IDbConnection dbConnection, int? lockedBy = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_ReleaseAllLocksByUserId";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null lockedBy is still sent, as NULL, so what an absent user id means is decided
            // inside the procedure, not here.
            cmd.Parameters.Add(CreateNewParameter(cmd, "LockedBy", lockedBy.HasValue ? (object)lockedBy.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_ReleaseLock, keyed by an entity code, a foreign-key id and the id of the
        /// lock holder.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpReleaseLock(this IDbConnection dbConnection, string entityCode = null, int? fKId = null, int? lockedBy = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_ReleaseLock";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Parameters are added in the order EntityCode, FKId, LockedBy, and the debug line
            // lists them in that order. Example: ("X", 5, null) logs EntityCode = 'X', FKId = '5',
            // LockedBy = ''.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId.HasValue ? (object)fKId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "LockedBy", lockedBy.HasValue ? (object)lockedBy.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RemoveOldDbLogs with an age threshold in days, a row count passed as
        /// RowsToDelete, and an InputOutput RowsAffected.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRemoveOldDbLogs(this IDbConnection dbConnection, int? olderThanInDays = null, int? rowsToDelete = null, int? rowsAffected = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RemoveOldDbLogs";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Both inputs become NULL when omitted. Whether NULL means no limit or a default is up
            // to the procedure.
            cmd.Parameters.Add(CreateNewParameter(cmd, "OlderThanInDays", olderThanInDays.HasValue ? (object)olderThanInDays.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsToDelete", rowsToDelete.HasValue ? (object)rowsToDelete.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // RowsAffected is InputOutput, so the caller's value goes in (NULL when none is given)
            // and the procedure's value can be read back from the command after execution.
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsAffected", rowsAffected.HasValue ? (object)rowsAffected.Value : DBNull.Value, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RemoveOldEmailBatches and has the same three-parameter shape as
        /// SpRemoveOldDbLogs. Only the procedure name differs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRemoveOldEmailBatches(this IDbConnection dbConnection, int? olderThanInDays = null, int? rowsToDelete = null, int? rowsAffected = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RemoveOldEmailBatches";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            cmd.Parameters.Add(CreateNewParameter(cmd, "OlderThanInDays", olderThanInDays.HasValue ? (object)olderThanInDays.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsToDelete", rowsToDelete.HasValue ? (object)rowsToDelete.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // Read RowsAffected from DbCommand.Parameters only after the command has run, because
            // before that it still holds the value passed in.
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsAffected", rowsAffected.HasValue ? (object)rowsAffected.Value : DBNull.Value, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RemoveOldStatsDaily with the same OlderThanInDays, RowsToDelete and
        /// RowsAffected parameters as the other removal methods.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRemoveOldStatsDaily(this IDbConnection dbConnection, int? olderThanInDays = null, int? rowsToDelete = null, int? rowsAffected = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RemoveOldStatsDaily";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            cmd.Parameters.Add(CreateNewParameter(cmd, "OlderThanInDays", olderThanInDays.HasValue ? (object)olderThanInDays.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsToDelete", rowsToDelete.HasValue ? (object)rowsToDelete.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // Any change to the name, direction or type of this parameter has to match the
            // procedure's declaration, because the parameter is bound by name when CommandType is
            // StoredProcedure.
            cmd.Parameters.Add(CreateNewParameter(cmd, "RowsAffected", rowsAffected.HasValue ? (object)rowsAffected.Value : DBNull.Value, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_Rename_ListManager, passing the current list type code and the new one
        /// as two string inputs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRenameListManager(this IDbConnection dbConnection, string listTypeCode = null, string newListTypeCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Rename_ListManager";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Each code is sent as DBNull when null. Nothing is checked here, so equal or empty
            // codes go straight to the procedure.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", (object)listTypeCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "NewListTypeCode", (object)newListTypeCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RestoreDefect for one record id.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRestoreDefect(this IDbConnection dbConnection, int? id = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RestoreDefect";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The id is boxed to object so that the conditional can also yield DBNull.Value when
            // no id is given.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Id", id.HasValue ? (object)id.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_RollBackTestToVersion with a test id, a target version and the id of the
        /// user making the change.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpRollBackTestToVersion(this IDbConnection dbConnection, int? testId = null, int? version = null, int? updateUserId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_RollBackTestToVersion";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Three Int32 inputs in a fixed order. Each is sent as NULL when its argument is
            // omitted, because all three have null defaults.
            cmd.Parameters.Add(CreateNewParameter(cmd, "TestId", testId.HasValue ? (object)testId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Version", version.HasValue ? (object)version.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_SelectMessagesPrivsIntoForumPrivs with department, updating-user and
        /// forum ids as Int32 inputs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpSelectMessagesPrivsIntoForumPrivs(this IDbConnection dbConnection, int? deptId = null, int? updateUserId = null, int? forumId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_SelectMessagesPrivsIntoForumPrivs";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // As in the other methods, a null id is sent as DBNull, never left out of the call.
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? (object)deptId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ForumId", forumId.HasValue ? (object)forumId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>
        /// Prepares dbo.sp_SetPersonDeptAdmin, the only method here with a Boolean parameter.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpSetPersonDeptAdmin(this IDbConnection dbConnection, int? userId = null, int? deptId = null, bool? isAdmin = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_SetPersonDeptAdmin";
            cmd.CommandType = CommandType.StoredProcedure;

            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? (object)userId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? (object)deptId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // IsAdmin is bound as DbType.Boolean. A null isAdmin is sent as NULL, not false, so
            // the procedure sees three possible states; in the debug line the value prints as
            // 'True', 'False' or ''.
            cmd.Parameters.Add(CreateNewParameter(cmd, "IsAdmin", isAdmin.HasValue ? (object)isAdmin.Value : DBNull.Value, ParameterDirection.Input, DbType.Boolean, 0));

            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(
                x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)
                ).Aggregate(string.Empty, (logText, next) =>
                {
                    return string.Format("{0}, {1}", logText, next);
                })));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

    }
}
