/*
 * Builds stored-procedure commands on an IDbConnection, one extension method per database
 * procedure, without running any of them. Each method takes the same path: it creates a command
 * from the connection and names the procedure. It enlists the command in the transaction held in
 * OrmLiteConfig.TSTransaction when one is set. It adds one input parameter per argument, turning
 * null into DBNull.Value, writes a debug line, and wraps the command in an
 * OrmLiteStoredProcedureWrapper. The caller runs the returned wrapper later, so parameter values
 * and the transaction are fixed when the method returns.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack.OrmLite;
using ServiceStack.Common.Utils;
using ServiceStack.Text;
using ServiceStack.Logging;
using System.Data.SqlClient;

namespace ZALNETIA.Core.Repository.StoredProcedures
{	
	public static partial class StoredProcedures
	{
	    /// <summary>
	    /// Prepares a call to dbo.sp_Get_Preferences with five optional filters, each sent as SQL
	    /// NULL when omitted. For example, SpGetPreferences(appCode: "X", userId: 7) sends AppCode
	    /// = X and UserId = 7, and sends NULL for ProjId, Code and DeptId.
	    /// </summary>
	    public static OrmLiteStoredProcedureWrapper
 SpGetPreferences(this IDbConnection dbConnection,
			string appCode = null,
			int? userId = null,
			int? projId = null,
			string code = null,
			int? deptId = null
        ) {
            // The cast to DbCommand lets the command take a DbTransaction and be passed to
            // OrmLiteSPStatement. If the provider's command type does not derive from DbCommand,
            // this line throws InvalidCastException before anything else happens.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_Preferences";
			// With CommandType.StoredProcedure the CommandText is read as a procedure name rather
			// than as SQL text, so it must name an existing procedure.
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			// When OrmLiteConfig.TSTransaction is set, the command joins that transaction and sees
			// changes made inside it; otherwise the command runs outside any transaction. A stored
			// transaction that is not a DbTransaction makes the cast throw.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// String arguments are tested with == null and replaced by DBNull.Value so the
			// procedure receives SQL NULL. The cast to object gives both branches of the ternary
			// one type.
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "AppCode", (appCode == null ? (object)System.DBNull.Value : appCode), System.Data.ParameterDirection.Input, System.Data.DbType.String, 0)
			);
			// Nullable ints are tested with != null. A present value is boxed as a plain int
			// through the object cast, and an absent one becomes DBNull.Value; either way it is
			// sent as an Int32 parameter.
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjId", (projId != null ? (object)projId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "Code", (code == null ? (object)System.DBNull.Value : code), System.Data.ParameterDirection.Input, System.Data.DbType.String, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "DeptId", (deptId != null ? (object)deptId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            // Writes one debug line listing every parameter as Name = 'Value'. Aggregate starts
            // from String.Empty and puts a comma before each item, so the list itself begins with
            // a comma. DBNull prints as empty text. For example, AppCode "X", UserId 7 and the
            // rest null gives "dbo.sp_Get_Preferences: , AppCode = 'X', UserId = '7', ProjId = '',
            // ..." with names as stored on the parameters.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            // Nothing is sent to the database here. Statement is built from the same cmd that
            // DbCommand holds, and the caller runs the call later through the wrapper.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_ProjectPlanHoursAuditHistory for one project plan id. This method
        /// and the two after it take the same single ProjPlanId argument and differ only in the
        /// procedure they name, so a change to parameter handling means editing all three.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetProjectPlanHoursAuditHistory(this IDbConnection dbConnection,
			int? projPlanId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ProjectPlanHoursAuditHistory";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// Omitting projPlanId sends NULL rather than leaving the parameter out, so the
			// procedure gets the same parameter list on every call.
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjPlanId", (projPlanId != null ? (object)projPlanId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Takes the same single ProjPlanId input as the hours history above, aimed at
        /// dbo.sp_Get_ProjectPlansAuditHistory.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetProjectPlansAuditHistory(this IDbConnection dbConnection,
			int? projPlanId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ProjectPlansAuditHistory";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjPlanId", (projPlanId != null ? (object)projPlanId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// The third ProjPlanId variant, naming dbo.sp_Get_ProjectPlanTasksAuditHistory; the id is
        /// sent as Int32, or as NULL when projPlanId is null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetProjectPlanTasksAuditHistory(this IDbConnection dbConnection,
			int? projPlanId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ProjectPlanTasksAuditHistory";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjPlanId", (projPlanId != null ? (object)projPlanId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_ProjectTasksSummary keyed only by ProjId; the per-user form below
        /// adds UserId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetProjectTasksSummary(this IDbConnection dbConnection,
			int? projId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ProjectTasksSummary";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjId", (projId != null ? (object)projId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Works like SpGetProjectTasksSummary but also sends UserId. Each argument is mapped to
        /// NULL on its own, so a call with only userId set sends ProjId = NULL and UserId = value.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetProjectTasksSummaryThisUser(this IDbConnection dbConnection,
			int? projId = null,
			int? userId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ProjectTasksSummaryThisUser";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// Parameters are added in argument order, ProjId then UserId, and they appear in that
			// same order in the debug log.
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjId", (projId != null ? (object)projId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Takes no arguments besides the connection, so the command carries an empty parameter
        /// collection and only the procedure name and transaction are set.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetScheduledReports(this IDbConnection dbConnection
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_ScheduledReports";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			

            // With no parameters Aggregate returns its seed, String.Empty, so the log line is just
            // "dbo.sp_Get_ScheduledReports: " with nothing after the colon.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_SecurityEntities with AppCode as a String and ProjId and DeptId as
        /// Int32. It uses the same parameter names as SpGetPreferences but has no UserId or Code.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetSecurityEntities(this IDbConnection dbConnection,
			string appCode = null,
			int? projId = null,
			int? deptId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SecurityEntities";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "AppCode", (appCode == null ? (object)System.DBNull.Value : appCode), System.Data.ParameterDirection.Input, System.Data.DbType.String, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjId", (projId != null ? (object)projId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "DeptId", (deptId != null ? (object)deptId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_SPActiveDefectsByUserId with a single UserId. This method and the
        /// three below it have identical bodies apart from the procedure name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetSPActiveDefectsByUserId(this IDbConnection dbConnection,
			int? userId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SPActiveDefectsByUserId";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Makes a UserId-only call to dbo.sp_Get_SPDailySummaryDefects; a null userId sends NULL
        /// rather than leaving the parameter out.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetSPDailySummaryDefects(this IDbConnection dbConnection,
			int? userId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SPDailySummaryDefects";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Makes a UserId-only call to dbo.sp_Get_SPDailySummaryFunctionalSpecs, built the same way
        /// as the defects summary above.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetSPDailySummaryFunctionalSpecs(this IDbConnection dbConnection,
			int? userId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SPDailySummaryFunctionalSpecs";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Makes a UserId-only call to dbo.sp_Get_SPDailySummaryTestCases, the last of the four
        /// single-UserId methods.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetSPDailySummaryTestCases(this IDbConnection dbConnection,
			int? userId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SPDailySummaryTestCases";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "UserId", (userId != null ? (object)userId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_State with two string filters, State and Country, each sent as NULL
        /// when omitted. Both use DbType.String, so the values go over as Unicode text.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetState(this IDbConnection dbConnection,
			string state = null,
			string country = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_State";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "State", (state == null ? (object)System.DBNull.Value : state), System.Data.ParameterDirection.Input, System.Data.DbType.String, 0)
			);
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "Country", (country == null ? (object)System.DBNull.Value : country), System.Data.ParameterDirection.Input, System.Data.DbType.String, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_StringValuesForTests keyed by a single ProjId, sent as Int32 or as
        /// NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetStringValuesForTests(this IDbConnection dbConnection,
			int? projId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_StringValuesForTests";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "ProjId", (projId != null ? (object)projId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Prepares dbo.sp_Get_TestCasesAuditHistory for one test case. Its only parameter is
        /// TestCaseId rather than a project or plan id, and it is sent as NULL when testCaseId is
        /// null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper
 SpGetTestCasesAuditHistory(this IDbConnection dbConnection,
			int? testCaseId = null
        ) {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_TestCasesAuditHistory";
			cmd.CommandType = System.Data.CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			cmd.Parameters.Add(
				CreateNewParameter(cmd, "TestCaseId", (testCaseId != null ? (object)testCaseId : System.DBNull.Value), System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0)
			);

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = \u0027{x.Value}\u0027").Aggregate(String.Empty, (logText, next) => $"{logText}, {next}")}");

            // As in every method here, the caller gets back a wrapper around a command that has
            // not run yet and runs it later through that wrapper.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
    }
}
