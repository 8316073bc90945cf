/*
 * Builds stored procedure commands as extension methods on IDbConnection, but never runs them.
 * Each method follows the same steps: it creates a DbCommand on the connection, names the
 * procedure, enlists the command in the transaction held in OrmLiteConfig.TSTransaction if there
 * is one, adds one typed parameter per argument, logs the call at debug level and returns a
 * wrapper. The wrapper holds the command and an OrmLiteSPStatement built over it, so the caller
 * runs it and can read output parameters afterwards. Nothing here disposes the command; the
 * returned wrapper owns it.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;
using ServiceStack;
using ServiceStack.Data;
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ServiceStack.OrmLite.Legacy;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Builds dbo.sp_Add_WorkHours. Every argument is optional, so a caller can leave any of
		/// them out and the procedure receives a database NULL for it.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddWorkHours(this IDbConnection dbConnection,
					Int32? fKId = default(Int32?),
					String entityCode = default(String),
					Decimal? hrsWorked = default(Decimal?),
					DateTime? dateWorked = default(DateTime?),
					Int32? updateUserId = default(Int32?),
					Int32? userId = default(Int32?),
					String description = default(String)
				)
		{
			// The cast to DbCommand is needed because CreateNewParameter, DbParameter logging and
			// OrmLiteSPStatement all work on DbCommand rather than IDbCommand.
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_Add_WorkHours";
			sp.CommandType = CommandType.StoredProcedure;

			// Enlists the command in the ambient OrmLite transaction when one is set, so its work
			// commits or rolls back with the rest of that unit. Without this, some providers
			// reject a command run on a connection that has an open transaction the command is not
			// part of.
			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			// A nullable with no value boxes to null, and ?? turns that into DBNull.Value. So fKId
			// = null sends NULL and fKId = 5 sends the boxed 5. The same pattern is used for every
			// input below.
			sp.Parameters.Add(sp.CreateNewParameter("FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Decimal is sent with size 0, so precision and scale come from the boxed value or the
			// provider's defaults.
			sp.Parameters.Add(sp.CreateNewParameter("HrsWorked", (object)hrsWorked ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			sp.Parameters.Add(sp.CreateNewParameter("DateWorked", (object)dateWorked ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			sp.Parameters.Add(sp.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// retval always starts at 0 and is InputOutput, so after the caller runs the command
			// it can read the procedure's result from this parameter through the wrapper's
			// DbCommand.
			sp.Parameters.Add(sp.CreateNewParameter("retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, 0));

			// Joins "Name = 'value'" pairs onto an empty seed, so the text after the colon begins
			// with ", ". For example, FKId 5 and EntityCode "X" give "dbo.sp_Add_WorkHours: , FKId
			// = '5', EntityCode = 'X', ...". DBNull values print as empty quotes.
			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Returns the command unexecuted. The wrapper exposes the same DbCommand instance, so
			// any output values set when it runs are visible through it.
			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_Audits_UpdateProjId, which takes an entity code, a source and destination
		/// project id and a foreign key id. It has no retval parameter, so the caller gets no
		/// return code through the wrapper.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAuditsUpdateProjId(this IDbConnection dbConnection,
					String entityCode = default(String),
					Int32? srcProjId = default(Int32?),
					Int32? destProjId = default(Int32?),
					Int32? fKId = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_Audits_UpdateProjId";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			// Unlike the other methods here, EntityCode is sent as AnsiString, which is
			// non-Unicode text, rather than String.
			sp.Parameters.Add(sp.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.AnsiString, 0));
			sp.Parameters.Add(sp.CreateNewParameter("SrcProjId", (object)srcProjId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("DestProjId", (object)destProjId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_AuthenticateSyncUser. response and responseText are both sent in and read
		/// back out, so callers usually pass null and read the values after execution.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAuthenticateSyncUser(this IDbConnection dbConnection,
					String email = default(String),
					String password = default(String),
					String appCode = default(String),
					Int32? response = default(Int32?),
					String responseText = default(String)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_AuthenticateSyncUser";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("Email", (object)email ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("Password", (object)password ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("AppCode", (object)appCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// InputOutput: a null response is sent as DBNull, and after execution the procedure's
			// value replaces it in this parameter.
			sp.Parameters.Add(sp.CreateNewParameter("Response", (object)response ?? DBNull.Value, ParameterDirection.InputOutput, DbType.Int32, 0));
			// The caller reads ResponseText from the command's parameter collection after
			// execution, not from the argument, which is never updated.
			sp.Parameters.Add(sp.CreateNewParameter("ResponseText", (object)responseText ?? DBNull.Value, ParameterDirection.InputOutput, DbType.String, 0));

			// Masks only the log text: a parameter named exactly "Password" prints as '***'. The
			// real value is still bound and sent to the procedure.
			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "Password" ? "***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_AutoLinkDefectsToRequirements from a project id, two entity code and
		/// foreign key pairs, and the user making the change. Like SpAddWorkHours, it adds a retval
		/// output.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAutoLinkDefectsToRequirements(this IDbConnection dbConnection,
					Int32? projId = default(Int32?),
					String entityCode1 = default(String),
					Int32? fKId1 = default(Int32?),
					String entityCode2 = default(String),
					Int32? fKId2 = default(Int32?),
					Int32? updateUserId = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_AutoLinkDefectsToRequirements";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("EntityCode1", (object)entityCode1 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("FKId1", (object)fKId1 ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("EntityCode2", (object)entityCode2 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("FKId2", (object)fKId2 ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// Starts at 0 and is read back by the caller after execution. The procedure name must
			// accept a parameter named retval, or the call fails.
			sp.Parameters.Add(sp.CreateNewParameter("retval", (object)0, ParameterDirection.InputOutput, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_AutomationSchedules_RunNow for one schedule id. If the id is null, NULL is
		/// passed and the procedure decides what that means.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAutomationSchedulesRunNow(this IDbConnection dbConnection,
					Int32? automationSchedulesId = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_AutomationSchedules_RunNow";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("AutomationSchedulesId", (object)automationSchedulesId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_CalculateCRViewHash for one view id. Any result comes back as a result set
		/// from execution, since there is no output parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCalculateCRViewHash(this IDbConnection dbConnection,
					Int32? cRViewId = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_CalculateCRViewHash";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("CRViewId", (object)cRViewId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_CheckForDuplicatePerson from a department and a name. An empty string is
		/// sent as-is; only null becomes DBNull.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCheckForDuplicatePerson(this IDbConnection dbConnection,
					Int32? deptId = default(Int32?),
					String lastName = default(String),
					String firstName = default(String),
					String mI = default(String)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_CheckForDuplicatePerson";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			sp.Parameters.Add(sp.CreateNewParameter("LastName", (object)lastName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("FirstName", (object)firstName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The mI argument is bound under the name "MI". Parameter names must match the
			// procedure's declared names, so they cannot follow the C# argument names.
			sp.Parameters.Add(sp.CreateNewParameter("MI", (object)mI ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_CheckLock for an entity code and foreign key pair. Any lock information is
		/// returned by the procedure when the caller executes it.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCheckLock(this IDbConnection dbConnection,
					String entityCode = default(String),
					Int32? fKId = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_CheckLock";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_CleanUp_BugsDeleted. nbrDaysToKeep is passed through unchanged, so null,
		/// zero or negative values reach the procedure as given.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCleanUpBugsDeleted(this IDbConnection dbConnection,
					Int32? nbrDaysToKeep = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_CleanUp_BugsDeleted";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("NbrDaysToKeep", (object)nbrDaysToKeep ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_CleanUp_FunctionalSpecsDeleted with the same single retention argument as
		/// SpCleanUpBugsDeleted.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCleanUpFunctionalSpecsDeleted(this IDbConnection dbConnection,
					Int32? nbrDaysToKeep = default(Int32?)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_CleanUp_FunctionalSpecsDeleted";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			sp.Parameters.Add(sp.CreateNewParameter("NbrDaysToKeep", (object)nbrDaysToKeep ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}

		/// <summary>
		/// Builds dbo.sp_Clone_AppTheme. sourceAppThemeId is a string, not an integer, so it is
		/// bound as DbType.String.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCloneAppTheme(this IDbConnection dbConnection,
					String sourceAppThemeId = default(String),
					String targetAppCode = default(String),
					String themeName = default(String)
				)
		{
			var sp = (DbCommand)dbConnection.CreateCommand();
			sp.CommandText = "dbo.sp_Clone_AppTheme";
			sp.CommandType = CommandType.StoredProcedure;

			sp.Transaction = null != OrmLiteConfig.TSTransaction
				? (DbTransaction)OrmLiteConfig.TSTransaction
				: null;;

			// Every clone argument is text. A null for any of them is sent as NULL rather than
			// rejected here.
			sp.Parameters.Add(sp.CreateNewParameter("SourceAppThemeId", (object)sourceAppThemeId ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("TargetAppCode", (object)targetAppCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			sp.Parameters.Add(sp.CreateNewParameter("ThemeName", (object)themeName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));

			Log.Debug($"{sp.CommandText}: {sp.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(sp),
				DbCommand = sp
			};
		}
	}
}
