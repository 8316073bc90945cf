/*
 * Extension methods on IDbConnection that each prepare, but do not run, a call to one
 * dbo.sp_GetForUpdate_* stored procedure keyed by a single optional integer id. Every method
 * follows the same steps: create a command from the connection, name the procedure, attach
 * whatever transaction OrmLiteConfig.TSTransaction holds, add one Int32 input parameter (SQL NULL
 * when the id is omitted), log the call at debug level, and return the command inside an
 * OrmLiteStoredProcedureWrapper. The only shared state is that static transaction, so it must be
 * set before a method is called if the procedure should run inside it. Running and disposing the
 * command are left to the caller.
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
        /// Returns a prepared call to dbo.sp_GetForUpdate_Tasks. Leaving taskId out or passing null
        /// sends SQL NULL, so what a null TaskId returns is decided by the procedure, not here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTasks(this IDbConnection dbConnection, int? taskId = null)
        {
            // The cast assumes the provider's command derives from DbCommand. If it does not,
            // InvalidCastException is thrown here, before anything is set or logged.
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_Tasks";
            // StoredProcedure makes the provider treat CommandText as a procedure name rather than
            // as SQL text.
            storedProcedure.CommandType = CommandType.StoredProcedure;
            // The transaction is read from the static field at this moment. If TSTransaction is
            // null, the cast yields null and the command runs outside any transaction. If it holds
            // an object that is not a DbTransaction, the cast throws.
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            // Only null maps to DBNull.Value. The cast to Object is needed because int? and DBNull
            // have no common type for ??. For example, taskId 42 is sent as an Int32 input TaskId
            // = 42.
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TaskId", taskId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Folds each parameter into a "Name = 'Value'" piece. The empty seed plus the ", "
            // separator puts a comma before the first piece, so taskId 42 logs
            // "dbo.sp_GetForUpdate_Tasks: , TaskId = '42'". A null id logs TaskId = '' because
            // DBNull.Value formats as an empty string.
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Statement and DbCommand are both built from the same command instance. Nothing here
            // executes or disposes it, so the caller must run it through the wrapper and release
            // it.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Same steps for dbo.sp_GetForUpdate_TaskTemplateItems with TaskTemplateItemId. For
        /// example, 7 logs ", TaskTemplateItemId = '7'" after the procedure name, and null sends
        /// SQL NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTaskTemplateItems(this IDbConnection dbConnection, int? taskTemplateItemId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TaskTemplateItems";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TaskTemplateItemId", taskTemplateItemId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TaskTemplates with TaskTemplateId. A transaction placed in
        /// TSTransaction after this call returns is not attached to the command it built.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTaskTemplates(this IDbConnection dbConnection, int? taskTemplateId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TaskTemplates";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TaskTemplateId", taskTemplateId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestAutomations. Unlike most methods here, the parameter is
        /// named plainly Id, and the name sent has to match the procedure's own parameter name
        /// exactly.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestAutomations(this IDbConnection dbConnection, int? id = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestAutomations";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "Id", id ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestCases with TestCaseId. Calling it with no argument is
        /// the same as passing null: the log shows TestCaseId = '' and the procedure receives NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestCases(this IDbConnection dbConnection, int? testCaseId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestCases";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestCaseId", testCaseId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestConfigurations. The argument configId is sent as
        /// ConfigId, so only the method name tells which procedure the id goes to.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestConfigurations(this IDbConnection dbConnection, int? configId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestConfigurations";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "ConfigId", configId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestHost, the only procedure name here in singular form. It
        /// takes a parameter named Id, as TestAutomations and TestSchedules do.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestHost(this IDbConnection dbConnection, int? id = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestHost";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "Id", id ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestRunItems with TestRunItemId. Two calls yield two
        /// separate commands, each with its own parameter, both attached to whatever the static
        /// transaction held at the time.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestRunItems(this IDbConnection dbConnection, int? testRunItemId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestRunItems";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestRunItemId", testRunItemId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestRunResults with TestRunResultId. An id of 0 is not
        /// treated as missing and is sent as the integer 0, since only null becomes DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestRunResults(this IDbConnection dbConnection, int? testRunResultId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestRunResults";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestRunResultId", testRunResultId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestRuns with TestRunId. This method makes no range check,
        /// so negative ids are passed on as given.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestRuns(this IDbConnection dbConnection, int? testRunId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestRuns";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestRunId", testRunId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Tests with TestId. The steps are identical to those of the
        /// other methods, so a change to the shared pattern has to be repeated in each of them.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTests(this IDbConnection dbConnection, int? testId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_Tests";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestId", testId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestSchedules, again with a parameter named Id rather than
        /// an entity-specific name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestSchedules(this IDbConnection dbConnection, int? id = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestSchedules";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "Id", id ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestSetItems with TestSetItemId. For example, 15 produces
        /// the debug line "dbo.sp_GetForUpdate_TestSetItems: , TestSetItemId = '15'".
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestSetItems(this IDbConnection dbConnection, int? testSetItemId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestSetItems";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestSetItemId", testSetItemId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestSets with TestSetId, sent as an Int32 input like the
        /// parameters of the other methods here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestSets(this IDbConnection dbConnection, int? testSetId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestSets";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestSetId", testSetId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TestSteps with TestStepId. Logging happens only after the
        /// command is fully built, so a failed cast or parameter step leaves no debug line.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTestSteps(this IDbConnection dbConnection, int? testStepId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TestSteps";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "TestStepId", testStepId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_TraceabilityLinks with LinkId. It is the only procedure
        /// here outside the Task and Test names.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateTraceabilityLinks(this IDbConnection dbConnection, int? linkId = null)
        {
            var storedProcedure = (DbCommand)dbConnection.CreateCommand();
            storedProcedure.CommandText = "dbo.sp_GetForUpdate_TraceabilityLinks";
            storedProcedure.CommandType = CommandType.StoredProcedure;
            storedProcedure.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
            storedProcedure.Parameters.Add(CreateNewParameter(storedProcedure, "LinkId", linkId ?? (Object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug($"{storedProcedure.CommandText}: {storedProcedure.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(storedProcedure), DbCommand = storedProcedure };
        }
    }
}
