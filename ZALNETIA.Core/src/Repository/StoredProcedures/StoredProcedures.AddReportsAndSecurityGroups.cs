/*
 * Builds ready-to-run stored-procedure calls for seven dbo.sp_Add_* procedures, each returned as
 * an OrmLiteStoredProcedureWrapper; none of these methods executes anything. Each extension method
 * on IDbConnection follows the same steps. It creates a command on that connection and points it
 * at the procedure. It attaches the transaction held in OrmLiteConfig.TSTransaction, turns each
 * optional argument into a named input parameter, and appends an InputOutput "retval" parameter.
 * It then writes one debug line listing every parameter and hands back both the command and an
 * OrmLiteSPStatement over it. The caller runs the wrapper, so the connection and any shared
 * transaction must be ready by then.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Prepares dbo.sp_Add_Reports with thirteen optional inputs plus retval. Every argument
		/// defaults to null, and null reaches the procedure as SQL NULL, so a caller passes only
		/// the values it has; whether NULL is accepted is decided by the procedure, not here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddReports(this IDbConnection dbConnection, int? sortOrder = null, string rptName = null, string rptGroup = null, string rptType = null, string rptURL = null, string appCode = null, string formName = null, string securityEntityCode = null, string isPublic = null, int? createUserId = null, int? updateUserId = null, string rptSource = null, string dbConnectionString = null)
		{
			// The cast requires a provider whose command derives from DbCommand, otherwise it
			// throws InvalidCastException before any parameter exists. The DbCommand type is what
			// OrmLiteSPStatement and the DbParameter-based logging below work with.
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_Reports";
			cmd.CommandType = CommandType.StoredProcedure;
			// The command joins the shared transaction only when TSTransaction is a DbTransaction;
			// when it is null or of another type, "as" yields null and the command is left without
			// a transaction.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// Casting to object boxes the nullable first: sortOrder = 5 becomes a boxed 5 and is
			// sent as Int32 5, while sortOrder = null boxes to a plain null, so ?? swaps in
			// DBNull.Value and the procedure receives NULL.
			cmd.Parameters.Add(CreateNewParameter(cmd, "SortOrder", (object)sortOrder ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptName", (object)rptName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptGroup", (object)rptGroup ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptType", (object)rptType ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptURL", (object)rptURL ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", (object)appCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FormName", (object)formName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "SecurityEntityCode", (object)securityEntityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsPublic", (object)isPublic ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CreateUserId", (object)createUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptSource", (object)rptSource ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// This is the one value that the log line below hides, since it may carry credentials.
			cmd.Parameters.Add(CreateNewParameter(cmd, "DbConnectionString", (object)dbConnectionString ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// retval starts at 0 and is InputOutput, so once the caller has executed the command
			// the procedure can write a value back that is read from this parameter through the
			// wrapper's DbCommand. Every method in this file adds it as the last parameter.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// Each parameter is rendered as Name = 'value' and joined by Aggregate from an empty
			// seed, so the list opens with a stray separator, e.g. "dbo.sp_Add_Reports: ,
			// SortOrder = '5', RptName = ''". DBNull prints as an empty string, so NULL shows as
			// ''. DbConnectionString prints as *** whenever it has a value. The text is built
			// before Log.Debug is called, whether or not debug output is enabled.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "DbConnectionString" && x.Value != DBNull.Value ? "***" : x.Value.ToString())}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// The same unexecuted command is exposed twice: as the OrmLite statement used to run
			// it, and as the raw DbCommand used to read retval afterwards.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_ScheduledEvents from a task id, entity code, FKId and updating user,
		/// using the same steps as SpAddReports.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddScheduledEvents(this IDbConnection dbConnection, int? taskId = null, string entityCode = null, int? fKId = null, int? updateUserId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_ScheduledEvents";
			cmd.CommandType = CommandType.StoredProcedure;
			// Same transaction rule as in SpAddReports: no DbTransaction in TSTransaction means
			// the command carries none.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "TaskId", (object)taskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", (object)fKId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// No parameter is masked here, so every value goes into the debug log exactly as
			// passed.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_SCMChangeListFiles. The comment, revision, author and path go out as
		/// DbType.String, and the list, user and project ids go out as Int32.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddSCMChangeListFiles(this IDbConnection dbConnection, string comment = null, string revision = null, string author = null, string filePath = null, int? changeListId = null, int? updateUserId = null, int? projId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_SCMChangeListFiles";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "Comment", (object)comment ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Revision", (object)revision ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Author", (object)author ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FilePath", (object)filePath ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ChangeListId", (object)changeListId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// As in every method here, retval is added after the inputs and starts at 0 until the
			// procedure sets it.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_SCMChangeLists with a description, updating user and project id.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddSCMChangeLists(this IDbConnection dbConnection, string description = null, int? updateUserId = null, int? projId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_SCMChangeLists";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// All three inputs appear unmasked in the debug line, with NULLs shown as ''.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_SecurityGroupPrivs. CanRead, CanAdd, CanUpdate and CanDelete are
		/// strings passed through unchanged, with no conversion or check in this method, so the
		/// caller must supply whatever form the procedure expects.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddSecurityGroupPrivs(this IDbConnection dbConnection, int? securityGroupId = null, string entityCode = null, string canRead = null, string canAdd = null, string canUpdate = null, string canDelete = null, int? updateUserId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_SecurityGroupPrivs";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// A null SecurityGroupId is not rejected here; it is sent as NULL like any other
			// missing input.
			cmd.Parameters.Add(CreateNewParameter(cmd, "SecurityGroupId", (object)securityGroupId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CanRead", (object)canRead ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CanAdd", (object)canAdd ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CanUpdate", (object)canUpdate ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "CanDelete", (object)canDelete ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_SecurityGroups from an app code, department id, group name,
		/// description and updating user.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddSecurityGroups(this IDbConnection dbConnection, string appCode = null, int? deptId = null, string groupName = null, string description = null, int? updateUserId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_SecurityGroups";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", (object)appCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GroupName", (object)groupName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// retval is the only parameter that is not a pure input.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Prepares dbo.sp_Add_Sorts for a form name, title, order-by text and updating user.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddSorts(this IDbConnection dbConnection, string formName = null, string title = null, string orderBy = null, int? updateUserId = null)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();

			cmd.CommandText = "dbo.sp_Add_Sorts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "FormName", (object)formName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Title", (object)title ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// The order-by text is bound as a parameter value and never placed into CommandText by
			// this method; how the procedure uses it is outside this code.
			cmd.Parameters.Add(CreateNewParameter(cmd, "OrderBy", (object)orderBy ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// The log line lists FormName, Title, OrderBy, UpdateUserId and retval in that order,
			// each quoted.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value.ToString()}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

	}
}
