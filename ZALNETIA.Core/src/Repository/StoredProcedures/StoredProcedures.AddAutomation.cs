/*
 * Builds, without running, stored-procedure commands that add automation hosts, runs, schedules
 * and test items, as extension methods on an open IDbConnection. Each method follows the same
 * steps: create a command from the connection, name the procedure, attach the ambient OrmLite
 * transaction if one exists, add one input parameter per argument plus a trailing retval, write a
 * debug log line, and return the command wrapped for OrmLite. The caller executes the returned
 * wrapper, so nothing touches the database until then.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Runtime.CompilerServices;
using ServiceStack;
using ServiceStack.Logging;
using ServiceStack.OrmLite;


namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Every argument is optional, and a null argument is still sent, as SQL NULL, so the
		/// procedure always receives the full parameter list in the declared order; for example,
		/// calling with only hostName sends DeptId, Description and both user ids as NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAutomationHosts(this IDbConnection dbConnection, string hostName = null, int? deptId = null, string description = null, int? createUserId = null, int? updateUserId = null)
		{
			// The cast throws InvalidCastException when the provider's command type does not
			// derive from DbCommand, since DbParameter and DbTransaction handling below need the
			// DbCommand type.
			DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_AutomationHosts";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// When OrmLiteConfig.TSTransaction is set, the command joins it so the insert commits
			// or rolls back with the surrounding work; the cast fails if that object is not a
			// DbTransaction, and with no ambient transaction the command runs on its own.
			dbCommand.Transaction = ((OrmLiteConfig.TSTransaction != null) ? ((DbTransaction)OrmLiteConfig.TSTransaction) : null);
			// Reference-type strings map null to DBNull.Value through the null-coalescing
			// operator, whereas an empty string stays an empty string and is not turned into NULL.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "HostName", (object)hostName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Nullable ints are unwrapped only when HasValue is true, so deptId = 0 sends 0 while
			// deptId = null sends NULL; the two are never merged.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", deptId.HasValue ? ((object)deptId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CreateUserId", createUserId.HasValue ? ((object)createUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? ((object)updateUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// retval is added last as an InputOutput Int32 starting at 0, so the procedure can
			// write a value back into it; read it from the command's parameters after execution,
			// not before.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			// The log line joins every parameter as name = 'value' by folding from an empty
			// string, so the text starts with ", " after the colon; a DBNull value prints as empty
			// quotes, for example "dbo.sp_Add_AutomationHosts: , HostName = 'web1', DeptId = '',
			// ...".
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select((DbParameter x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			// Both the statement and the raw command refer to the same DbCommand, so a parameter
			// changed through one is seen through the other.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCommand),
				DbCommand = dbCommand
			};
		}

		/// <summary>
		/// Takes the most arguments in this class; the counts, times and duration are passed
		/// through as given, with no check here that NbrPassed plus NbrFailed equals NbrTests or
		/// that EndTime follows StartTime.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAutomationRuns(this IDbConnection dbConnection, int? automationTestItemId = null, int? automationHostId = null, string status = null, string fullTestName = null, int? nbrTests = null, int? nbrPassed = null, int? nbrFailed = null, DateTime? startTime = null, DateTime? endTime = null, int? durationInSecs = null, int? fileId = null, int? projId = null, int? createUserId = null, int? updateUserId = null, string automationType = null)
		{
			DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_AutomationRuns";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// Same ambient-transaction rule as the host insert: the run row is written inside
			// OrmLiteConfig.TSTransaction when one is set.
			dbCommand.Transaction = ((OrmLiteConfig.TSTransaction != null) ? ((DbTransaction)OrmLiteConfig.TSTransaction) : null);
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationTestItemId", automationTestItemId.HasValue ? ((object)automationTestItemId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationHostId", automationHostId.HasValue ? ((object)automationHostId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Status", (object)status ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FullTestName", (object)fullTestName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "NbrTests", nbrTests.HasValue ? ((object)nbrTests.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "NbrPassed", nbrPassed.HasValue ? ((object)nbrPassed.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "NbrFailed", nbrFailed.HasValue ? ((object)nbrFailed.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// StartTime and EndTime are sent with DbType.DateTime, and a null DateTime? becomes
			// SQL NULL rather than DateTime.MinValue.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "StartTime", startTime.HasValue ? ((object)startTime.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EndTime", endTime.HasValue ? ((object)endTime.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DurationInSecs", durationInSecs.HasValue ? ((object)durationInSecs.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileId", fileId.HasValue ? ((object)fileId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? ((object)projId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CreateUserId", createUserId.HasValue ? ((object)createUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? ((object)updateUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// AutomationType comes last among the inputs here, after the user ids, unlike the
			// test-item insert, where it comes before ProjId; each method's order matches its own
			// parameter list.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationType", (object)automationType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The retval output is added after every input, as in the other methods, so its
			// position in the parameter collection is always last.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select((DbParameter x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCommand),
				DbCommand = dbCommand
			};
		}

		/// <summary>
		/// DateBegin, DateEnd, DaysRun and TimeRun are forwarded as given; TimeRun stays a string
		/// and is not parsed or checked here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAutomationSchedules(this IDbConnection dbConnection, int? automationTestItemId = null, DateTime? dateBegin = null, DateTime? dateEnd = null, short? daysRun = null, string timeRun = null, string status = null, int? projId = null, int? createUserId = null, int? updateUserId = null)
		{
			DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_AutomationSchedules";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// Joins OrmLiteConfig.TSTransaction when it is set, so a schedule can be added in the
			// same transaction as the test item it points to.
			dbCommand.Transaction = ((OrmLiteConfig.TSTransaction != null) ? ((DbTransaction)OrmLiteConfig.TSTransaction) : null);
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationTestItemId", automationTestItemId.HasValue ? ((object)automationTestItemId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateBegin", dateBegin.HasValue ? ((object)dateBegin.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DateEnd", dateEnd.HasValue ? ((object)dateEnd.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			// DaysRun is the only Int16 parameter in this class, so a value outside the short
			// range cannot reach it; any value the short type accepts is sent unchanged.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DaysRun", daysRun.HasValue ? ((object)daysRun.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int16, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TimeRun", (object)timeRun ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Status", (object)status ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? ((object)projId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CreateUserId", createUserId.HasValue ? ((object)createUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? ((object)updateUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// retval starts at 0 and is InputOutput, so the procedure can return its result
			// through it after execution.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			// Builds the same comma-joined name = 'value' log text as the other methods, with the
			// same leading ", " and empty quotes for NULL values.
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select((DbParameter x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCommand),
				DbCommand = dbCommand
			};
		}

		/// <summary>
		/// AutomationTestParentId is a plain nullable foreign value, so a root item is created by
		/// leaving it null, which sends SQL NULL; nothing here checks that the parent exists or
		/// belongs to the same host.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAutomationTestItems(this IDbConnection dbConnection, int? automationHostId = null, string testName = null, string fullPath = null, string testType = null, int? automationTestParentId = null, string description = null, string automationType = null, int? projId = null, int? createUserId = null, int? updateUserId = null)
		{
			DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Add_AutomationTestItems";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// As in the other methods, the command runs inside OrmLiteConfig.TSTransaction when it
			// is set, which allows parent and child items to be inserted as one unit.
			dbCommand.Transaction = ((OrmLiteConfig.TSTransaction != null) ? ((DbTransaction)OrmLiteConfig.TSTransaction) : null);
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationHostId", automationHostId.HasValue ? ((object)automationHostId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TestName", (object)testName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FullPath", (object)fullPath ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TestType", (object)testType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationTestParentId", automationTestParentId.HasValue ? ((object)automationTestParentId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// Description and AutomationType follow the same rule as the other strings: null
			// becomes DBNull.Value, and an empty string is passed through unchanged.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AutomationType", (object)automationType ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? ((object)projId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CreateUserId", createUserId.HasValue ? ((object)createUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? ((object)updateUserId.GetValueOrDefault()) : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// retval comes last and starts at 0; its value after execution depends on the
			// procedure, not on this method.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select((DbParameter x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			// The returned wrapper holds a command that has not yet run; the caller must execute
			// it, and owns the command from then on.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCommand),
				DbCommand = dbCommand
			};
		}
	}
}
