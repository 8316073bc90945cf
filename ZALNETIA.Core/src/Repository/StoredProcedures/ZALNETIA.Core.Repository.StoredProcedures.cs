/*
 * Builds ready-to-run commands for three stored procedures as extension methods on an
 * IDbConnection, so a caller writes dbConnection.SpAddTests(...) and gets back a wrapper without
 * anything having been executed yet. Each method follows the same sequence: create a DbCommand,
 * point it at a dbo procedure, and attach the transaction held in OrmLiteConfig.TSTransaction when
 * one is set. It then adds one input parameter per argument plus a trailing retval parameter, logs
 * the full parameter list at debug level, and returns the command together with an
 * OrmLiteSPStatement built from it. Executing the command and reading retval are left to whoever
 * holds the returned wrapper.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
	{
        /// <summary>
        /// Every argument is optional, and an omitted or null argument is sent as DBNull.Value, so
        /// the procedure sees SQL NULL rather than a default chosen here. IsActive and the other
        /// flag-like values are strings, not booleans, and are passed through unchanged.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTests(this IDbConnection dbConnection, int? version = default, int? projId = default, int? folderId = default, string title = default, string isActive = default, string statusCode = default, string executionType = default, string testType = default, string priority = default, string description = default, int? updateUserId = default, int? assigneeUserId = default, int? ownerUserId = default, int? originalId = default, int? importId = default, int? scriptSourceId = default, string tokenFileTitle = default, int? defaultHostId = default, string custom1 = default, string custom2 = default, string custom3 = default, string custom4 = default, string custom5 = default, string custom6 = default, string custom7 = default, string custom8 = default, string custom9 = default, string custom10 = default)
        {
          // The explicit cast throws InvalidCastException if the provider's command does not
          // derive from DbCommand. A DbCommand is what OrmLiteSPStatement and the wrapper's
          // DbCommand property receive below.
          var cmd = (DbCommand)dbConnection.CreateCommand();
          cmd.CommandText = @"dbo.sp_Add_Tests";
          // With CommandType.StoredProcedure the CommandText is taken as a procedure name rather
          // than as SQL text.
          cmd.CommandType = CommandType.StoredProcedure;
          // If a transaction has been stored in OrmLiteConfig.TSTransaction, the command joins it
          // and commits or rolls back with the rest of that work. Otherwise Transaction is set to
          // null and the command runs outside any transaction. The cast throws if the stored
          // object is not a DbTransaction.
          cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

          // The (object) cast gives both branches of the conditional the same type, since int and
          // DBNull have no other common type. For example, version = 3 adds Version = 3, while
          // version = null adds Version = DBNull.Value.
          cmd.Parameters.Add(CreateNewParameter(cmd, "Version", version.HasValue ? (object)version.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "FolderId", folderId.HasValue ? (object)folderId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          // For strings the ?? operator does the same job: null becomes DBNull.Value, but an empty
          // string is passed as an empty string, so "" and null reach the procedure as different
          // values.
          cmd.Parameters.Add(CreateNewParameter(cmd, "Title", title ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "StatusCode", statusCode ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ExecutionType", executionType ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "TestType", testType ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Priority", priority ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "AssigneeUserId", assigneeUserId.HasValue ? (object)assigneeUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "OwnerUserId", ownerUserId.HasValue ? (object)ownerUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "OriginalId", originalId.HasValue ? (object)originalId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ImportId", importId.HasValue ? (object)importId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ScriptSourceId", scriptSourceId.HasValue ? (object)scriptSourceId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "TokenFileTitle", tokenFileTitle ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "DefaultHostId", defaultHostId.HasValue ? (object)defaultHostId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          // retval is not an argument of the method. It always starts at 0 and is marked
          // InputOutput, so after the caller executes the command, any value written back to it
          // can be read from this parameter in cmd.Parameters.
          cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

          // Joins every parameter as Name = 'Value' starting from an empty seed, so the text
          // begins with a comma, for example "dbo.sp_Add_Tests: , Version = '3', ProjId = '12',
          // ...". All 29 parameters, retval included, are listed. A DBNull value prints as ''
          // because DBNull.ToString returns an empty string, which makes NULL and an empty string
          // look the same in the log.
          Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

          // The command is returned unexecuted. The same cmd instance is passed to
          // OrmLiteSPStatement and assigned to DbCommand, so the caller can reach retval through
          // the DbCommand property after execution.
          return new OrmLiteStoredProcedureWrapper
          {
            Statement = new OrmLiteSPStatement(cmd),
            DbCommand = cmd,
          };
        }
        /// <summary>
        /// Follows the SpAddTests pattern for dbo.sp_Add_TestSchedules, with each nullable argument
        /// mapped to DBNull.Value when absent. Schedule timing is split between typed dates
        /// (dateBegin, dateEnd) and strings (daysRun, timeRun), and the format of those strings is
        /// not checked here, so the procedure receives them exactly as given.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestSchedules(this IDbConnection dbConnection, int? hostId = default, string agents = default, string title = default, string daysRun = default, DateTime? dateBegin = default, DateTime? dateEnd = default, string timeRun = default, string isActive = default, int? projId = default, int? createUserId = default, string custom1 = default, string custom2 = default, string custom3 = default, string custom4 = default, string custom5 = default, string custom6 = default, string custom7 = default, string custom8 = default, string custom9 = default, string custom10 = default, int? releaseId = default, int? testConfigId = default)
        {
          var cmd = (DbCommand)dbConnection.CreateCommand();
          cmd.CommandText = @"dbo.sp_Add_TestSchedules";
          cmd.CommandType = CommandType.StoredProcedure;
          // Uses the same transaction lookup as SpAddTests, so a schedule added while a
          // transaction is stored in OrmLiteConfig.TSTransaction is committed or rolled back with
          // that transaction.
          cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

          cmd.Parameters.Add(CreateNewParameter(cmd, "HostId", hostId.HasValue ? (object)hostId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Agents", agents ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Title", title ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "DaysRun", daysRun ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          // Dates go out as DbType.DateTime. This method applies no time-zone conversion, so the
          // Kind of the value is not adjusted before it is handed to the parameter.
          cmd.Parameters.Add(CreateNewParameter(cmd, "DateBegin", dateBegin.HasValue ? (object)dateBegin.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
          cmd.Parameters.Add(CreateNewParameter(cmd, "DateEnd", dateEnd.HasValue ? (object)dateEnd.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
          cmd.Parameters.Add(CreateNewParameter(cmd, "TimeRun", timeRun ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "CreateUserId", createUserId.HasValue ? (object)createUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "ReleaseId", releaseId.HasValue ? (object)releaseId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "TestConfigId", testConfigId.HasValue ? (object)testConfigId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          // As in SpAddTests, retval starts at 0 as InputOutput, so a result can be read back once
          // the caller runs the command.
          cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

          // Logs the same format as in SpAddTests: a leading comma after the procedure name, ''
          // for every null argument, and 23 entries in total including retval = '0'.
          Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

          // Nothing has run yet. The caller executes the wrapper's statement, inside the
          // transaction chosen above if one was set.
          return new OrmLiteStoredProcedureWrapper
          {
            Statement = new OrmLiteSPStatement(cmd),
            DbCommand = cmd,
          };
        }
        /// <summary>
        /// Adds one test to a test set through dbo.sp_Add_TestSetItems. seq is sent as given, so
        /// this method enforces no ordering or uniqueness within the set, and a null seq reaches
        /// the procedure as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestSetItems(this IDbConnection dbConnection, int? testSetId = default, int? testId = default, int? seq = default, string isActive = default, string isStoppedOnFail = default, int? updateUserId = default, int? assigneeUserId = default, int? defaultHostId = default)
        {
          var cmd = (DbCommand)dbConnection.CreateCommand();
          cmd.CommandText = @"dbo.sp_Add_TestSetItems";
          cmd.CommandType = CommandType.StoredProcedure;
          // Uses the same transaction lookup as the other two methods, so items added alongside a
          // test or schedule in one stored transaction share its outcome.
          cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

          cmd.Parameters.Add(CreateNewParameter(cmd, "TestSetId", testSetId.HasValue ? (object)testSetId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "TestId", testId.HasValue ? (object)testId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          // For seq = 2 the parameter is Seq = 2 as Int32. For seq = null it is Seq =
          // DBNull.Value, and the debug line shows Seq = ''.
          cmd.Parameters.Add(CreateNewParameter(cmd, "Seq", seq.HasValue ? (object)seq.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          // IsStoppedOnFail is a string flag like IsActive, and its allowed values are not checked
          // here.
          cmd.Parameters.Add(CreateNewParameter(cmd, "IsStoppedOnFail", isStoppedOnFail ?? ((object)DBNull.Value), ParameterDirection.Input, DbType.String));
          cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "AssigneeUserId", assigneeUserId.HasValue ? (object)assigneeUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          cmd.Parameters.Add(CreateNewParameter(cmd, "DefaultHostId", defaultHostId.HasValue ? (object)defaultHostId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
          // retval is the same InputOutput result slot used by the other two methods, seeded with
          // 0.
          cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

          // Lists all nine parameters, including retval = '0', because retval is added before
          // logging.
          Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

          // Returns the command unexecuted, as the other two methods do.
          return new OrmLiteStoredProcedureWrapper
          {
            Statement = new OrmLiteSPStatement(cmd),
            DbCommand = cmd,
          };
        }
    }
}
