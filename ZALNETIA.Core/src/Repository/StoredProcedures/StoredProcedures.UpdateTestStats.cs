/*
 * Each extension method here prepares, but does not run, a stored-procedure command on the given
 * connection. It sets the procedure name and enlists the command in the transaction held by
 * OrmLiteConfig.TSTransaction when one is set. It turns each null argument into DBNull and writes
 * the procedure name and parameter values to the debug log. It then returns the command, paired
 * with an OrmLiteSPStatement, in an OrmLiteStoredProcedureWrapper. The methods keep no state of
 * their own; their only shared inputs are OrmLiteConfig.TSTransaction and Log, and running,
 * reading and disposing the command fall to whoever receives the wrapper.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using System;
using System.Data.Common;
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
		/// <summary>
		/// Prepares dbo.sp_UpdateResolutionFields_Bugs with ProjId and ImportId. Either argument
		/// may be omitted, in which case it is sent as DBNull rather than left off the command, so
		/// the procedure always receives both parameters.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateResolutionFieldsBugs(this System.Data.IDbConnection dbConnection , int? projId = null, int? importId = null)
        {
            // The cast throws InvalidCastException if the connection's command object does not
            // derive from DbCommand; the DbParameter-based logging below relies on the concrete
            // type.
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            // The schema prefix is part of the command text. With CommandType.StoredProcedure the
            // provider calls the procedure by that name instead of parsing the text as SQL.
            dbCmd.CommandText = "dbo.sp_UpdateResolutionFields_Bugs";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            // The transaction comes from OrmLiteConfig.TSTransaction, not from the connection.
            // When it is null, no transaction is attached to this command.
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            // Attaching the transaction lets the procedure's work commit or roll back with it. The
            // cast throws InvalidCastException if the stored transaction is not a DbTransaction.
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            // The (object) cast gives both branches of the conditional one type: projId 42 is
            // passed as a boxed 42, and a null projId as DBNull.Value.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"ProjId",projId == null ? DBNull.Value : (object)projId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"ImportId",importId == null ? DBNull.Value : (object)importId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			// For projId 7 and importId null, the message reads
			// dbo.sp_UpdateResolutionFields_Bugs: , ProjId = '7', ImportId = ''. Because the
			// Aggregate seed is empty, the first pair also gets a leading comma, and DBNull prints
			// as nothing between the quotes. The string is built before Log.Debug is called, so
			// the formatting work happens even when debug output is off.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			// The statement is built from this command, and the wrapper also carries the command
			// itself. Nothing here executes or disposes it, so the caller becomes responsible for
			// both.
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateSiteVisits with a single AppCode parameter; calling it with no
        /// argument sends DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateSiteVisits(this System.Data.IDbConnection dbConnection , string appCode = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateSiteVisits";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            // AppCode is typed DbType.String, which ADO.NET treats as Unicode text, unlike the
            // AnsiString used for TestIds in SpUpdateTestStatsBulk.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"AppCode",appCode == null ? DBNull.Value : (object)appCode,System.Data.ParameterDirection.Input,System.Data.DbType.String,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestRunItemFromTest with TestRunItemId and TestId. The two inputs
        /// are independent, so passing only testId still sends TestRunItemId as DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestRunItemFromTest(this System.Data.IDbConnection dbConnection , int? testRunItemId = null, int? testId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestRunItemFromTest";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            // Parameters are added in the order the method declares its arguments, which is also
            // the order they appear in the debug line.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestRunItemId",testRunItemId == null ? DBNull.Value : (object)testRunItemId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestId",testId == null ? DBNull.Value : (object)testId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestRunsByTestRun keyed by one TestRunId.
        /// SpUpdateTestStatsByTestRun uses the same parameter name but targets a different
        /// procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestRunsByTestRun(this System.Data.IDbConnection dbConnection , int? testRunId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestRunsByTestRun";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestRunId",testRunId == null ? DBNull.Value : (object)testRunId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestRunsByTestRunItem with TestRunItemId. It has the same
        /// single-key shape as SpUpdateTestStatsByTestRunItem but a different procedure name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestRunsByTestRunItem(this System.Data.IDbConnection dbConnection , int? testRunItemId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestRunsByTestRunItem";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestRunItemId",testRunItemId == null ? DBNull.Value : (object)testRunItemId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestSetStats with one TestSetId. For testSetId 12 the debug line
        /// reads dbo.sp_UpdateTestSetStats: , TestSetId = '12'.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestSetStats(this System.Data.IDbConnection dbConnection , int? testSetId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestSetStats";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestSetId",testSetId == null ? DBNull.Value : (object)testSetId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestStats for a single TestId. SpUpdateTestStatsBulk instead calls
        /// a separate procedure that takes its IDs as one string.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestStats(this System.Data.IDbConnection dbConnection , int? testId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestStats";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestId",testId == null ? DBNull.Value : (object)testId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestStatsBulk. The testIds string is passed through as one value
        /// without being split, trimmed or checked here, so its format must match what the
        /// procedure expects.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestStatsBulk(this System.Data.IDbConnection dbConnection , string testIds = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestStatsBulk";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            // TestIds is the only parameter in this file sent as DbType.AnsiString, meaning
            // non-Unicode text; the other string parameters use DbType.String.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestIds",testIds == null ? DBNull.Value : (object)testIds,System.Data.ParameterDirection.Input,System.Data.DbType.AnsiString,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestStatsByTestRun with TestRunId. Apart from the procedure name,
        /// it builds the same command as SpUpdateTestRunsByTestRun.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestStatsByTestRun(this System.Data.IDbConnection dbConnection , int? testRunId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestStatsByTestRun";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestRunId",testRunId == null ? DBNull.Value : (object)testRunId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTestStatsByTestRunItem with TestRunItemId. Apart from the
        /// procedure name, it matches SpUpdateTestRunsByTestRunItem.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTestStatsByTestRunItem(this System.Data.IDbConnection dbConnection , int? testRunItemId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTestStatsByTestRunItem";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"TestRunItemId",testRunItemId == null ? DBNull.Value : (object)testRunItemId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTimeInStatusByEntityId with ProjId, EntityType and EntityId, added
        /// in that order. Since entityType is a nullable int, a caller holding an enum must convert
        /// it before the call.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTimeInStatusByEntityId(this System.Data.IDbConnection dbConnection , int? projId = null, int? entityType = null, int? entityId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTimeInStatusByEntityId";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"ProjId",projId == null ? DBNull.Value : (object)projId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"EntityType",entityType == null ? DBNull.Value : (object)entityType,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"EntityId",entityId == null ? DBNull.Value : (object)entityId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateTimeInStatusByIds. It takes the same ProjId and EntityType as
        /// SpUpdateTimeInStatusByEntityId, but passes many IDs as one string in place of a single
        /// EntityId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateTimeInStatusByIds(this System.Data.IDbConnection dbConnection , int? projId = null, int? entityType = null, string ids = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateTimeInStatusByIds";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"ProjId",projId == null ? DBNull.Value : (object)projId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"EntityType",entityType == null ? DBNull.Value : (object)entityType,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            // Ids is sent as Unicode DbType.String and forwarded unchanged, while the similar
            // TestIds in SpUpdateTestStatsBulk is sent as AnsiString.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"Ids",ids == null ? DBNull.Value : (object)ids,System.Data.ParameterDirection.Input,System.Data.DbType.String,0));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateUserActivity with UserId, DeptId and SessionId. It is the only
        /// method here whose debug output hides a parameter value.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateUserActivity(this System.Data.IDbConnection dbConnection , int? userId = null, int? deptId = null, string sessionId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateUserActivity";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"UserId",userId == null ? DBNull.Value : (object)userId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"DeptId",deptId == null ? DBNull.Value : (object)deptId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"SessionId",sessionId == null ? DBNull.Value : (object)sessionId,System.Data.ParameterDirection.Input,System.Data.DbType.String,0));

			// SessionId is replaced with *** only in the log text; the real value still goes to
			// the procedure. Masking is matched by parameter name, so a null sessionId is also
			// shown as ***, and renaming the parameter would stop the masking. For userId 3 and
			// deptId null, the line reads dbo.sp_UpdateUserActivity: , UserId = '3', DeptId = '',
			// SessionId = '***'.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ (x.ParameterName == "SessionId" ? "***" : x.Value) }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }

        /// <summary>
        /// Prepares dbo.sp_UpdateUserAlerts with AppCode first, then UserId, DeptId and
        /// UpdateUserId. Each argument defaults to null and is sent as DBNull when omitted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpUpdateUserAlerts(this System.Data.IDbConnection dbConnection , string appCode = null, int? userId = null, int? deptId = null, int? updateUserId = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_UpdateUserAlerts";
            dbCmd.CommandType = System.Data.CommandType.StoredProcedure;
            System.Data.IDbTransaction dbTrans = OrmLiteConfig.TSTransaction;
            dbCmd.Transaction = dbTrans != null ? (DbTransaction)dbTrans : null;
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"AppCode",appCode == null ? DBNull.Value : (object)appCode,System.Data.ParameterDirection.Input,System.Data.DbType.String,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"UserId",userId == null ? DBNull.Value : (object)userId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"DeptId",deptId == null ? DBNull.Value : (object)deptId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd,"UpdateUserId",updateUserId == null ? DBNull.Value : (object)updateUserId,System.Data.ParameterDirection.Input,System.Data.DbType.Int32,0));

			// Unlike SpUpdateUserActivity, this writes every value to the log as it is, including
			// AppCode, UserId and UpdateUserId.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{ x.ParameterName } = '{ x.Value }'").Aggregate(string.Empty, (logText, next) => $"{ logText }, { next }") }");
			OrmLiteSPStatement stmt = new OrmLiteSPStatement(dbCmd);
            return new OrmLiteStoredProcedureWrapper() { Statement = stmt, DbCommand = dbCmd };
        }
    }
}
