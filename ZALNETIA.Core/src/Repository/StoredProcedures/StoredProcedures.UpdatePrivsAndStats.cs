/*
 * Builds ready-to-run stored procedure commands for a set of update routines (privileges, release
 * and plan statistics, locks, entities and related records) as extension methods on an open
 * IDbConnection. Each method follows the same steps: create a command for a fixed dbo procedure
 * name, enlist it in the shared OrmLiteConfig.TSTransaction when one is set, add named input
 * parameters with null arguments sent as DBNull, write a debug log line, and wrap the command.
 * None of them executes anything; the caller runs the returned OrmLiteStoredProcedureWrapper,
 * whose Statement and DbCommand refer to the same command object.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;

    using ServiceStack;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;

    
    public static partial class StoredProcedures
    {
		/// <summary>
		/// Every argument is optional and defaults to null, so calling with no arguments still
		/// builds a valid command in which all three parameters are sent to the procedure as SQL
		/// NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateAppCode(this IDbConnection dbConnection, System.String appCodeOld = null, System.String appCodeNew = null, System.Int32? deptAppId = null)
        {
			// CreateCommand returns IDbCommand; the cast to DbCommand lets the later code use
			// DbParameter and DbTransaction, and throws InvalidCastException for a provider whose
			// commands do not derive from DbCommand.
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateAppCode";
			cmd.CommandType = CommandType.StoredProcedure;
			// When a shared transaction is set, the command must join it or it would run outside
			// the caller's unit of work; the cast likewise requires that transaction to be a
			// DbTransaction.
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			// A null string maps to DBNull.Value because a plain null parameter value is not sent
			// as SQL NULL; the name is given without a prefix and with size 0, and
			// CreateNewParameter turns these into the parameter object.
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCodeOld", appCodeOld == null ? (object)DBNull.Value : appCodeOld, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCodeNew", appCodeNew == null ? (object)DBNull.Value : appCodeNew, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptAppId", deptAppId == null ? (object)DBNull.Value : deptAppId, ParameterDirection.Input, DbType.Int32, 0));

			// The seed is empty and each step prepends ", ", so for old "A", new "B" and a null id
			// the line reads "dbo.sp_UpdateAppCode: , AppCodeOld = 'A', AppCodeNew = 'B',
			// DeptAppId = ''", because DBNull prints as an empty string. The text is built before
			// Log.Debug is called, even when debug output is off.
			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			// The statement is created only after all parameters are added, so it wraps the
			// finished command.
			var statement = new OrmLiteSPStatement(cmd);

			// The command is returned undisposed and unexecuted; whoever runs the wrapper is
			// holding the only references to it.
			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Takes a single optional app code; passing null sends SQL NULL rather than skipping the
		/// parameter, and what the procedure does with NULL is decided in the database.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateAppSettingsFromTheme(this IDbConnection dbConnection, System.String appCode = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateAppSettingsFromTheme";
			cmd.CommandType = CommandType.StoredProcedure;
			// Same transaction rule as every method in this class: with TSTransaction null the
			// command runs with no explicit transaction.
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode == null ? (object)DBNull.Value : appCode, ParameterDirection.Input, DbType.String, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Sends an entity code, a foreign-key id and a user id; the int arguments are nullable so
		/// that each one can be left as SQL NULL on its own.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateEntity(this IDbConnection dbConnection, System.String entityCode = null, System.Int32? fKId = null, System.Int32? userId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateEntity";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode == null ? (object)DBNull.Value : entityCode, ParameterDirection.Input, DbType.String, 0));
			// A non-null Int32? is boxed as a plain int here, matching DbType.Int32; only a null
			// value takes the DBNull branch.
			cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId == null ? (object)DBNull.Value : fKId, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId == null ? (object)DBNull.Value : userId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Sends one folder id; with null the procedure receives NULL for FolderId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateFolderParentName(this IDbConnection dbConnection, System.Int32? folderId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateFolderParentName";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			// DbType.Int32 with size 0 leaves the length unset, which is how every parameter in
			// this class is declared.
			cmd.Parameters.Add(CreateNewParameter(cmd, "FolderId", folderId == null ? (object)DBNull.Value : folderId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Pairs a host id with an activity status string; either one may be null and is then sent
		/// as NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateHostActivity(this IDbConnection dbConnection, System.Int32? hostId = null, System.String activityStatus = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateHostActivity";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "HostId", hostId == null ? (object)DBNull.Value : hostId, ParameterDirection.Input, DbType.Int32, 0));
			// ActivityStatus is declared as DbType.String, so the value is passed as Unicode text
			// whatever its length.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ActivityStatus", activityStatus == null ? (object)DBNull.Value : activityStatus, ParameterDirection.Input, DbType.String, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Identifies the linked item by a code and an id together; both go as separate named
		/// inputs.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateLinkedItemData(this IDbConnection dbConnection, System.String linkedItemCode = null, System.Int32? linkedItemId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateLinkedItemData";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			// Parameter names carry no "@" or other prefix, so matching them to the procedure's
			// parameters depends on how CreateNewParameter and the provider handle bare names.
			cmd.Parameters.Add(CreateNewParameter(cmd, "LinkedItemCode", linkedItemCode == null ? (object)DBNull.Value : linkedItemCode, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "LinkedItemId", linkedItemId == null ? (object)DBNull.Value : linkedItemId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Takes only a bug id; the command has a single input parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateLinkedTestCases(this IDbConnection dbConnection, System.Int32? bugId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateLinkedTestCases";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "BugId", bugId == null ? (object)DBNull.Value : bugId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Uses the same EntityCode and FKId pair as SpUpdateEntity, with LockedBy in the third
		/// position instead of UserId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateLock(this IDbConnection dbConnection, System.String entityCode = null, System.Int32? fKId = null, System.Int32? lockedBy = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateLock";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode == null ? (object)DBNull.Value : entityCode, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId == null ? (object)DBNull.Value : fKId, ParameterDirection.Input, DbType.Int32, 0));
			// Null LockedBy is sent as NULL like any other argument; no default lock owner is
			// filled in here.
			cmd.Parameters.Add(CreateNewParameter(cmd, "LockedBy", lockedBy == null ? (object)DBNull.Value : lockedBy, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// The only method here with four parameters: project, user, security group and the user
		/// making the change, in that order.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdatePersonPrivsCurrProject(this IDbConnection dbConnection, System.Int32? projId = null, System.Int32? userId = null, System.Int32? securityGroupId = null, System.Int32? updateUserId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdatePersonPrivsCurrProject";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId == null ? (object)DBNull.Value : projId, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId == null ? (object)DBNull.Value : userId, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "SecurityGroupId", securityGroupId == null ? (object)DBNull.Value : securityGroupId, ParameterDirection.Input, DbType.Int32, 0));
			// UpdateUserId is added last, so it also comes last in the debug log line, after
			// ProjId, UserId and SecurityGroupId.
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId == null ? (object)DBNull.Value : updateUserId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Takes a security group and the updating user but no project or person id, so the scope
		/// of the change is left to the procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdatePersonPrivsFromSecGroupPrivs(this IDbConnection dbConnection, System.Int32? securityGroupId = null, System.Int32? updateUserId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdatePersonPrivsFromSecGroupPrivs";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "SecurityGroupId", securityGroupId == null ? (object)DBNull.Value : securityGroupId, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId == null ? (object)DBNull.Value : updateUserId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Takes a single plan id; SpUpdateProjPlanTaskCosts builds an identical parameter list for
		/// a different procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateProjPlanReleaseStats(this IDbConnection dbConnection, System.Int32? projPlanId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateProjPlanReleaseStats";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			// ProjPlanId is the only input; a null id still produces a command, with NULL passed
			// to the procedure.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjPlanId", projPlanId == null ? (object)DBNull.Value : projPlanId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Same shape as SpUpdateProjPlanReleaseStats; only the procedure name in CommandText
		/// differs.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateProjPlanTaskCosts(this IDbConnection dbConnection, System.Int32? projPlanId = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateProjPlanTaskCosts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjPlanId", projPlanId == null ? (object)DBNull.Value : projPlanId, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }

		/// <summary>
		/// Pairs a generic Id with an EntityCode string; the id is added first, then the code.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpUpdateReleaseStats(this IDbConnection dbConnection, System.Int32? id = null, System.String entityCode = null)
        {
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_UpdateReleaseStats";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)OrmLiteConfig.TSTransaction;

			// Id is nullable like every numeric argument in this class; zero is passed as 0 and
			// only null becomes DBNull.
			cmd.Parameters.Add(CreateNewParameter(cmd, "Id", id == null ? (object)DBNull.Value : id, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode == null ? (object)DBNull.Value : entityCode, ParameterDirection.Input, DbType.String, 0));

			Log.Debug(string.Format(
				"{0}: {1}",	cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
			
			var statement = new OrmLiteSPStatement(cmd);

			// As in every method here, the wrapper keeps Statement and DbCommand pointing at the
			// same command, so changes made through one show through the other.
			return new OrmLiteStoredProcedureWrapper	{ Statement = statement, DbCommand = cmd };
        }
    }
}
