/*
 * Builds ready-to-run stored procedure commands for adding notes, password history, performance
 * log entries, person addresses, calendar work and non-work days, and person-department links,
 * each as an extension method on a database connection. Every method follows the same path: create
 * a command from the connection, name the procedure, attach the shared OrmLiteConfig.TSTransaction
 * when one is set, add one input parameter per argument with null mapped to DBNull, write a debug
 * log line, and return the command inside an OrmLiteStoredProcedureWrapper. None of the methods
 * executes anything, so the caller decides when to run the command. Three of them also add an
 * in-out retval parameter seeded with 0.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
	using System;
	using System.Data;
	using System.Data.Common;
	using System.Linq;
	using ServiceStack.Configuration;
	using ServiceStack.Logging;
	using ServiceStack.OrmLite;

	public static partial class StoredProcedures
	{
		/// <summary>
		/// Every argument is optional, so calling SpAddNotes() with no arguments still sends all
		/// seven parameters: six as database NULL and retval as 0.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddNotes(this IDbConnection dbConnection, int? fKId = null, string entityCode = null, string notesTypeCode = null, string description = null, int? updateUserId = null, int? originalId = null)
		{
			// The cast assumes the provider's command derives from DbCommand, which the
			// DbTransaction assignment and the DbParameter-based logging rely on; a command type
			// that does not derive from it throws InvalidCastException here.
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Notes";
			cmd.CommandType = CommandType.StoredProcedure;
			// Reads the shared OrmLiteConfig.TSTransaction at build time, so the command joins
			// whatever transaction is set there at that moment; if it is null the command carries
			// no transaction, and a transaction set later is not picked up by this command.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The (object) cast gives both branches of the conditional a common type; int and
			// DBNull have no conversion between them, so without it the line would not compile.
			// For fKId = 42 the value is the boxed 42, and for null it is DBNull.Value.
			cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId.HasValue ? fKId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// The null-coalescing form does the same for strings: null becomes DBNull.Value, while
			// an empty string is passed on as an empty string, not as NULL.
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "NotesTypeCode", notesTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "OriginalId", originalId.HasValue ? originalId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// retval is in-out and seeded with 0, so the procedure sees 0 unless it assigns a
			// value; whatever it leaves there is read from this parameter after execution.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			// The aggregate starts from an empty seed and prefixes every item with a comma, so
			// with FKId = 42 and EntityCode = "X" the text reads "dbo.sp_Add_Notes: , FKId = '42',
			// EntityCode = 'X', ...". DBNull values print as empty quotes because DBNull formats
			// as an empty string, and values such as Description are written verbatim at debug
			// level.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// cmd is handed to the OrmLiteSPStatement and also stored as DbCommand, and nothing
			// here disposes it, so its lifetime passes to the caller.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// Unlike SpAddNotes, this command has no retval parameter, so there is no output value to
		/// read back from it; the password argument is sent exactly as the caller supplies it.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPasswordHistory(this IDbConnection dbConnection, int? userId = null, int? updateUserId = null, string password = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PasswordHistory";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Password", password ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The lambda swaps the value of the parameter named exactly "Password" for "***", so a
			// call with password "abc" logs "Password = '***'". The match is a case-sensitive
			// comparison against the name set above, so renaming that parameter would put the real
			// value back into the log.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "Password" ? "***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// responseInSecs travels as DbType.Decimal; a value such as 1.25m is boxed and sent with
		/// no rounding applied here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPerfLogs(this IDbConnection dbConnection, int? userId = null, string appCode = null, int? projId = null, string task = null, decimal? responseInSecs = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PerfLogs";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? projId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Task", task ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ResponseInSecs", responseInSecs.HasValue ? responseInSecs.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			// Interpolation formats values with the current culture, so a decimal of 1.25 may
			// appear as '1,25' in this log line under a culture that uses comma decimals.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// Ten input parameters, all optional and added in argument order; none is in-out, so the
		/// command returns no retval to read.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonAddresses(this IDbConnection dbConnection, int? userId = null, string addressTypeCode = null, string address1 = null, string address2 = null, string address3 = null, string city = null, string state = null, string postalCode = null, string country = null, int? updateUserId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonAddresses";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "AddressTypeCode", addressTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Address1", address1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Address2", address2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Address3", address3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "City", city ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "State", state ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "PostalCode", postalCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Country", country ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// isNotWorking is a string rather than a bool, so the caller must supply whatever flag
		/// text the procedure expects; null sends NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonCalendarNonWorkDays(this IDbConnection dbConnection, int? deptId = null, int? userId = null, DateTime? dateField = null, string isNotWorking = null, string eventType = null, string comments = null, int? standartEntryId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonCalendarNonWorkDays";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// The whole DateTime is sent, time of day included; nothing here truncates it to a
			// date.
			cmd.Parameters.Add(CreateNewParameter(cmd, "DateField", dateField.HasValue ? dateField.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsNotWorking", isNotWorking ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "EventType", eventType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Comments", comments ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StandartEntryId", standartEntryId.HasValue ? standartEntryId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// Five start/finish pairs are accepted, each side independently nullable. Nothing here
		/// checks that a start precedes its finish or that pairs are filled in order, so startTime2
		/// set while startTime1 is null is passed through unchanged.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonCalendarWorkDays(this IDbConnection dbConnection, int? deptId = null, int? userId = null, int? hrsPerDay = null, decimal? rateInt = null, decimal? rateExt = null, string workDays = null, DateTime? startTime1 = null, DateTime? finishTime1 = null, DateTime? startTime2 = null, DateTime? finishTime2 = null, DateTime? startTime3 = null, DateTime? finishTime3 = null, DateTime? startTime4 = null, DateTime? finishTime4 = null, DateTime? startTime5 = null, DateTime? finishTime5 = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonCalendarWorkDays";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// hrsPerDay is an int, so fractional hours cannot be expressed, whereas the two rates
			// that follow are decimals.
			cmd.Parameters.Add(CreateNewParameter(cmd, "HrsPerDay", hrsPerDay.HasValue ? hrsPerDay.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RateInt", rateInt.HasValue ? rateInt.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RateExt", rateExt.HasValue ? rateExt.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "WorkDays", workDays ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StartTime1", startTime1.HasValue ? startTime1.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FinishTime1", finishTime1.HasValue ? finishTime1.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StartTime2", startTime2.HasValue ? startTime2.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FinishTime2", finishTime2.HasValue ? finishTime2.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StartTime3", startTime3.HasValue ? startTime3.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FinishTime3", finishTime3.HasValue ? finishTime3.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StartTime4", startTime4.HasValue ? startTime4.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FinishTime4", finishTime4.HasValue ? finishTime4.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "StartTime5", startTime5.HasValue ? startTime5.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FinishTime5", finishTime5.HasValue ? finishTime5.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			// retval is seeded with 0 and added last, after all sixteen input parameters.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
		/// <summary>
		/// isAdministrator is passed as text and sent unchanged, with null becoming NULL; no retval
		/// parameter is added for this procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonDepts(this IDbConnection dbConnection, int? userId = null, int? deptId = null, int? updateUserId = null, string isAdministrator = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonDepts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsAdministrator", isAdministrator ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// As in the other methods, the connection is not opened, checked or closed here, so
			// the returned command depends on whatever state the connection is in when the caller
			// runs it.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd};

		}
    }

}
