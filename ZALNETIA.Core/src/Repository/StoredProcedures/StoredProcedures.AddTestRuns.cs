/*
 * Builds, but does not run, commands for five stored procedures that add test configurations, test
 * hosts, test run items, test run results and test runs, each offered as an extension method on
 * IDbConnection. Every method takes the same path: it creates a command on the given connection
 * and names the procedure. It attaches the static OrmLiteConfig.TSTransaction when one is set,
 * adds one input parameter per argument, and appends an InputOutput retval parameter. It then
 * writes a debug log line and returns the command inside an OrmLiteStoredProcedureWrapper. The
 * only state the methods share is that static transaction, read while the command is built, so a
 * transaction must already be current when a method is called for the command to join it. Running
 * the statement and reading retval are left to the caller.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures {
	using System.Linq;
	using System;
	using System.Data;
	using ServiceStack.Logging;
	using ServiceStack.OrmLite;

	public static partial class StoredProcedures {
		/// <summary>
		/// Every argument is optional. An omitted or null argument is still sent, as DBNull.Value,
		/// so the procedure always receives all nineteen parameters: the eighteen arguments plus
		/// retval.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTestConfigurations(this IDbConnection dbConnection, int? projId = null, int? folderId = null, int? originalId = null, string configurationName = null, string description = null, string isActive = null, int? updateUserId = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? ownerUserId = null) {
			// The hard cast requires the provider's command to derive from DbCommand. If it does
			// not, the cast throws InvalidCastException here, before any parameter is added.
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_TestConfigurations";
			cmd.CommandType = CommandType.StoredProcedure;
			// The transaction is read once, at this point, so a transaction started after this
			// call is not attached to the command. When TSTransaction is null, the command's
			// Transaction is left null.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The cast to object boxes the int when a value is present. An empty Nullable<int>
			// becomes DBNull.Value, which is what ADO.NET expects for SQL NULL, rather than a
			// plain null. Each parameter in this file passes a size of 0.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId != null ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FolderId", folderId != null ? (object)folderId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "OriginalId", originalId != null ? (object)originalId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ConfigurationName", configurationName != null ? (object)configurationName : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description != null ? (object)description : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// IsActive is sent as text, not as a boolean, so whatever string the caller gives is
			// passed through without any check.
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive != null ? (object)isActive : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 != null ? (object)custom1 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 != null ? (object)custom2 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 != null ? (object)custom3 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 != null ? (object)custom4 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 != null ? (object)custom5 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 != null ? (object)custom6 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 != null ? (object)custom7 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 != null ? (object)custom8 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 != null ? (object)custom9 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 != null ? (object)custom10 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// OwnerUserId follows the custom fields. The order in which parameters are added here
			// is also the order they appear in the debug log.
			cmd.Parameters.Add(CreateNewParameter(cmd, "OwnerUserId", ownerUserId != null ? (object)ownerUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// retval starts at 0 and is InputOutput. After the caller executes the statement, its
			// value can be read back through the DbCommand held by the wrapper. It is always added
			// last, after every argument.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			// Builds one log line from every parameter's name and current value. Aggregate seeds
			// with an empty string and prepends a comma at each step, so the text starts with ",
			// ". For ProjId 5 and an omitted FolderId, it reads ", ProjId = '5', FolderId = ''",
			// because DBNull.Value formats as an empty string. retval always shows '0' here
			// because nothing has run yet. The whole string is built before Log.Debug is called,
			// even when debug output is off.
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			// Nothing is executed here. Statement and DbCommand both refer to the same cmd
			// instance, so parameters set or read through one are seen through the other.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Follows the same build steps as SpAddTestConfigurations, but for dbo.sp_Add_TestHosts.
		/// It takes nineteen argument parameters plus retval. Unlike that method, it takes both
		/// CreateUserId and UpdateUserId, a DeptId, and no project or owner id.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTestHosts(this IDbConnection dbConnection, int? deptId = null, string hostName = null, string description = null, string hostConfiguration = null, string agents = null, string oS = null, string isActive = null, int? createUserId = null, int? updateUserId = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null) {
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_TestHosts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId != null ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "HostName", hostName != null ? (object)hostName : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description != null ? (object)description : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "HostConfiguration", hostConfiguration != null ? (object)hostConfiguration : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Agents", agents != null ? (object)agents : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The argument oS is bound to the parameter named OS. Agents, HostConfiguration and OS
			// are all sent as free text with no format check.
			cmd.Parameters.Add(CreateNewParameter(cmd, "OS", oS != null ? (object)oS : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive != null ? (object)isActive : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CreateUserId", createUserId != null ? (object)createUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 != null ? (object)custom1 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 != null ? (object)custom2 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 != null ? (object)custom3 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 != null ? (object)custom4 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 != null ? (object)custom5 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 != null ? (object)custom6 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 != null ? (object)custom7 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 != null ? (object)custom8 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 != null ? (object)custom9 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 != null ? (object)custom10 : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Same retval convention as every other method here, so callers read each procedure's
			// outcome the same way.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Takes five integer arguments plus retval. Seq, TestId and the other ids are passed
		/// exactly as given, with no check on range or sign, and any omitted one becomes
		/// DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTestRunItems(this IDbConnection dbConnection, int? testRunId = null, int? testSetItemId = null, int? seq = null, int? testId = null, int? runByHostId = null) {
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_TestRunItems";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestRunId", testRunId != null ? (object)testRunId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestSetItemId", testSetItemId != null ? (object)testSetItemId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Seq", seq != null ? (object)seq : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestId", testId != null ? (object)testId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RunByHostId", runByHostId != null ? (object)runByHostId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// IsStoppedOnFail is a string, like IsActive in the other methods. Step, ExpectedResult
		/// and StepCriteria are also strings, and every parameter is created with size 0.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTestRunResults(this IDbConnection dbConnection, int? testRunItemId = null, int? testStepId = null, int? seq = null, string isStoppedOnFail = null, string step = null, string expectedResult = null, string stepCriteria = null) {
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_TestRunResults";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestRunItemId", testRunItemId != null ? (object)testRunItemId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestStepId", testStepId != null ? (object)testStepId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Seq", seq != null ? (object)seq : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsStoppedOnFail", isStoppedOnFail != null ? (object)isStoppedOnFail : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Step", step != null ? (object)step : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ExpectedResult", expectedResult != null ? (object)expectedResult : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StepCriteria", stepCriteria != null ? (object)stepCriteria : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// The only method here with a date argument. Its eight integer ids and RunningSince are
		/// each sent as DBNull.Value when omitted, giving nine argument parameters plus retval.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTestRuns(this IDbConnection dbConnection, int? testSetId = null, int? testConfigId = null, int? releaseId = null, int? projId = null, int? runByUserId = null, int? testId = null, int? runByHostId = null, int? scheduleId = null, DateTime? runningSince = null) {
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_TestRuns";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestSetId", testSetId != null ? (object)testSetId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestConfigId", testConfigId != null ? (object)testConfigId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ReleaseId", releaseId != null ? (object)releaseId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId != null ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RunByUserId", runByUserId != null ? (object)runByUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TestId", testId != null ? (object)testId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RunByHostId", runByHostId != null ? (object)runByHostId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ScheduleId", scheduleId != null ? (object)scheduleId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// A present DateTime? is boxed as its DateTime value and sent with DbType.DateTime. In
			// the debug log it is formatted by string.Format with the current culture, so its text
			// there depends on the machine's culture settings.
			cmd.Parameters.Add(CreateNewParameter(cmd, "RunningSince", runningSince != null ? (object)runningSince : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}
	}
}
