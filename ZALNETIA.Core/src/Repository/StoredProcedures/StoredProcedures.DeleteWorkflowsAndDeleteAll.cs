/*
 * Builds, for each of a set of delete stored procedures, a command ready to run and wrapped for
 * OrmLite, without running it. Every method takes the same path: create a command from the
 * caller's connection, name the procedure, enlist it in OrmLiteConfig.TSTransaction when that is
 * set, add one input parameter per argument with null sent as DBNull.Value, log the call at debug
 * level, and return an OrmLiteStoredProcedureWrapper holding the command and a statement built
 * over it. The transaction is read when each method runs, so it must be placed in
 * OrmLiteConfig.TSTransaction beforehand for the delete to join it. Running and disposing of the
 * returned command are left to the caller.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;

    public static partial class StoredProcedures
    {
        #region StoredProcedures
        

        /// <summary>
        /// Sends TestStepId, UpdateUserId and ProjId to dbo.sp_Delete_TestSteps. Each argument is
        /// optional, and any that is omitted reaches the procedure as SQL NULL rather than being
        /// left out, so the procedure always receives all three parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteTestSteps(this IDbConnection dbConnection, int? testStepId = null, int? updateUserId = null, int? projId = null)
        {
            // The cast throws InvalidCastException if the connection's provider returns a command
            // that does not derive from DbCommand. The DbCommand type is needed because the
            // wrapper and the DbParameter logging below work on it.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_TestSteps";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Enlists in whatever transaction OrmLiteConfig.TSTransaction holds at this moment. If
            // it is null, the command runs on its own. A transaction set after this method returns
            // does not reach the already built command.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // An int? with no value becomes DBNull.Value, so null is sent as SQL NULL. For
            // example, testStepId = 42 is sent as the boxed int 42. The boxing cast to object is
            // needed so both branches of the conditional share one type.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"TestStepId", testStepId.HasValue ? (object)testStepId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // Logs the procedure name followed by each parameter as Name = 'value'. Because
            // Aggregate starts from an empty string, the list begins with a comma. For example,
            // with testStepId 42 and the rest null, it logs "dbo.sp_Delete_TestSteps: , TestStepId
            // = '42', UpdateUserId = '', ProjId = ''", since DBNull prints as an empty string. The
            // text is built even when debug logging is off.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            // Nothing has run yet. The caller executes through Statement or DbCommand, and the
            // command's parameters and transaction are fixed as set above.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Same pattern for dbo.sp_Delete_TraceabilityLinks, with LinkId taking the place of the
        /// step id. All three arguments are optional and go as SQL NULL when omitted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteTraceabilityLinks(this IDbConnection dbConnection, int? linkId = null, int? updateUserId = null, int? projId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_TraceabilityLinks";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Parameter names are passed without a prefix and must match the procedure's own
            // parameter names for the call to bind.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"LinkId", linkId.HasValue ? (object)linkId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_Delete_UserRptParamItems with a single id parameter. Calling
        /// it with no argument sends UserRptParamItemId as NULL, and how the procedure treats that
        /// is decided in the database.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteUserRptParamItems(this IDbConnection dbConnection, int? userRptParamItemId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_UserRptParamItems";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Same null-to-DBNull rule as the other integer parameters: userRptParamItemId = 7
            // goes as 7, and null goes as SQL NULL.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UserRptParamItemId", userRptParamItemId.HasValue ? (object)userRptParamItemId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_Delete_UserRptParams with one optional integer id. This is
        /// separate from the item-level method above, and the relation between the two is handled
        /// by the procedures themselves.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteUserRptParams(this IDbConnection dbConnection, int? userRptParamId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_UserRptParams";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UserRptParamId", userRptParamId.HasValue ? (object)userRptParamId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_Delete_Validations. Unlike the test-step and link methods, the
        /// argument and parameter order here is ValidationId, ProjId, UpdateUserId, which also sets
        /// the order in the debug log.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteValidations(this IDbConnection dbConnection, int? validationId = null, int? projId = null, int? updateUserId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Validations";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // Each of the three ids is sent independently, so any mix of set and null values
            // reaches the procedure unchanged.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ValidationId", validationId.HasValue ? (object)validationId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// The only single-string method here: it selects validations by a type text instead of an
        /// id.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteValidationsByType(this IDbConnection dbConnection, string validationType = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Validations_ByType";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // For strings, the ?? operator sends a null argument as DBNull.Value but passes an
            // empty string through as a real empty value, so "" and null reach the procedure
            // differently.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ValidationType", validationType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_Delete_Workflows, keyed by an optional workflow id.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteWorkflows(this IDbConnection dbConnection, int? workflowId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Workflows";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // workflowId = 3 is sent as Int32 3, and an omitted workflowId is sent as NULL.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"WorkflowId", workflowId.HasValue ? (object)workflowId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_Delete_WorkHours, keyed by an optional WorkHoursId, in the
        /// same way as the other single-id deletes.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteWorkHours(this IDbConnection dbConnection, int? workHoursId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_WorkHours";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"WorkHoursId", workHoursId.HasValue ? (object)workHoursId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }
        
        /// <summary>
        /// From here on, the methods target dbo.sp_DeleteAll_* procedures, which take parent or
        /// filter keys rather than a single row id. This one passes FilterId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllFilterItems(this IDbConnection dbConnection, int? filterId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_FilterItems";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"FilterId", filterId.HasValue ? (object)filterId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Combines an integer key with two string keys. Each of the three can be NULL
        /// independently, so the procedure receives any combination that was supplied.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllGrids(this IDbConnection dbConnection, int? userId = null, string formName = null, string gridName = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_Grids";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // formName and gridName are declared with DbType.String. A null is sent as SQL NULL,
            // and an empty string is sent as it is.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"GridName", gridName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Same as SpDeleteAllGrids without a user id: the procedure receives only FormName and
        /// GridName, and which rows it keeps is decided in the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllGridsExceptDefault(this IDbConnection dbConnection, string formName = null, string gridName = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_GridsExceptDefault";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The order of the two parameters matches SpDeleteAllGrids, so both produce log lines
            // with the same layout after the user id.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"GridName", gridName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Project-scoped form of the grid delete. ProjId replaces UserId, and FormName and
        /// GridName keep the same null handling.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllGridsForProject(this IDbConnection dbConnection, int? projId = null, string formName = null, string gridName = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_GridsForProject";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"GridName", gridName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Deletes notes for one key together with a type code. FKId is an integer and
        /// NotesTypeCode is a string, each sent as NULL when omitted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllNotes(this IDbConnection dbConnection, int? fKId = null, string notesTypeCode = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_Notes";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // The key goes under the parameter name FKId exactly as written, and the procedure
            // defines which table it refers to.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"FKId", fKId.HasValue ? (object)fKId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"NotesTypeCode", notesTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }

        /// <summary>
        /// Builds the call to dbo.sp_DeleteAll_PersonAddresses, keyed by an optional UserId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllPersonAddresses(this IDbConnection dbConnection, int? userId = null)
        {
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_PersonAddresses";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // userId = 10 is sent as 10. Leaving it out sends NULL instead of omitting the
            // parameter.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, @"UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText,next) => $"{logText}, {next}")}");
            // As in every method here, the caller receives the same DbCommand instance both
            // directly and inside the statement, so changes made through one are visible through
            // the other.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }
        #endregion
    }
}
