/*
 * Builds ready-to-run commands for a set of delete stored procedures, one extension method on
 * IDbConnection per procedure. Every method follows the same path: cast the connection's new
 * command to DbCommand, name the procedure, join OrmLiteConfig.TSTransaction when one is set, add
 * one input parameter per argument with a null argument sent as DBNull.Value, write a debug log
 * line, and return an OrmLiteStoredProcedureWrapper holding the command. Each call creates a fresh
 * command, and the methods share no state except the static transaction setting and Log. None of
 * the methods executes or disposes the command; that is left to whoever uses the returned wrapper.
 */
using System;
using System.Data;
using System.Linq;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		#region OutOrmLiteDataContextDataStoredProcedures
		/// <summary>
		/// Prepares a call to dbo.sp_Delete_PersonTasks with one Int32 input, PersonTaskId. Calling
		/// it with no argument still adds the parameter, with DBNull.Value as its value, so the
		/// procedure is always given the parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeletePersonTasks(this IDbConnection dbConnection,
			int? personTaskId = null)
		{
			// The hard cast gives access to DbCommand and DbParameter members. If the connection's
			// CreateCommand returns an IDbCommand that is not a DbCommand, this line throws
			// InvalidCastException before anything else is set up.
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_PersonTasks";
			cmd.CommandType = CommandType.StoredProcedure;
			// Joins the command to the OrmLite transaction held in TSTransaction when one is set,
			// so the delete commits or rolls back with the rest of that work. When none is set,
			// the command runs without a transaction. The cast throws if the stored transaction is
			// not a DbTransaction.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// The ?? on a boxed int? turns a missing id into DBNull.Value. A plain null object
			// would not express a database NULL. Example: personTaskId 5 passes a boxed 5, and
			// personTaskId null passes DBNull.Value.
			cmd.Parameters.Add(CreateNewParameter(cmd, "PersonTaskId", personTaskId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			// Aggregate starts from an empty seed and puts ", " before every item, so the text
			// always begins with a comma. For id 5 it logs "dbo.sp_Delete_PersonTasks: ,
			// PersonTaskId = '5'". A DBNull value prints as ''. The string is built before
			// Log.Debug is called, whatever the log level.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Both properties are given the same cmd instance: once directly as DbCommand, and
			// once through the OrmLiteSPStatement created from it.
			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			// The command leaves here unexecuted, with its parameters bound and its transaction
			// assigned. Running it, and the connection state it needs at that time, is up to the
			// caller.
			return result;
		}

		/// <summary>
		/// Same steps for dbo.sp_Delete_PersonVariables. Its single Int32 input is named
		/// UserVariableId, matching the C# argument userVariableId, not the procedure's name.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeletePersonVariables(this IDbConnection dbConnection,
			int? userVariableId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_PersonVariables";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// A null userVariableId is sent as DBNull.Value, and the debug line then shows
			// UserVariableId = ''.
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserVariableId", userVariableId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_PostalCodes with one Int32 input, PostalCodeId. A null argument
		/// becomes DBNull.Value, as in the other single-id methods.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeletePostalCodes(this IDbConnection dbConnection,
			int? postalCodeId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_PostalCodes";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "PostalCodeId", postalCodeId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_Preferences with one Int32 input, PreferenceId. Apart from the
		/// names, its command, transaction and log handling match SpDeletePersonTasks.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeletePreferences(this IDbConnection dbConnection,
			int? preferenceId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_Preferences";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "PreferenceId", preferenceId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// This is the only method here that takes a string. AppCode is bound as DbType.String. A
		/// null appCode becomes DBNull.Value, but an empty string is not null, so "" is passed as
		/// an empty value, not NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteProducts(this IDbConnection dbConnection,
			string appCode = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_Products";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// For appCode "ABC" the debug line reads "dbo.sp_Delete_Products: , AppCode = 'ABC'".
			// For null it reads AppCode = ''.
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_ProjectPlanHours with one Int32 input, ProjPlanHoursId. A null
		/// argument becomes DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteProjectPlanHours(this IDbConnection dbConnection,
			int? projPlanHoursId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_ProjectPlanHours";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjPlanHoursId", projPlanHoursId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Binds three Int32 inputs, and each null argument becomes DBNull.Value on its own. For
		/// example, SpDeleteProjectPlans(projPlanId: 7) sends 7, NULL, NULL for ProjPlanId,
		/// UpdateUserId and ProjId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteProjectPlans(this IDbConnection dbConnection,
			int? projPlanId = null,
			int? updateUserId = null,
			int? projId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_ProjectPlans";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// The order of these Add calls also sets the order in the debug line. The example
			// above logs ", ProjPlanId = '7', UpdateUserId = '', ProjId = ''".
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjPlanId", projPlanId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_ProjectPlanTasks. It has the same three-input shape as
		/// SpDeleteProjectPlans, but the first input is TaskId instead of ProjPlanId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteProjectPlanTasks(this IDbConnection dbConnection,
			int? taskId = null,
			int? updateUserId = null,
			int? projId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_ProjectPlanTasks";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// Named arguments let a caller set any subset of the three inputs. Positional calls
			// must follow the order taskId, updateUserId, projId, because all three share the type
			// int?.
			cmd.Parameters.Add(CreateNewParameter(cmd, "TaskId", taskId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_Projects with two Int32 inputs, ProjId then UpdateUserId. Note
		/// that this order is reversed from the plan and task methods, where ProjId comes last.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteProjects(this IDbConnection dbConnection,
			int? projId = null,
			int? updateUserId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_Projects";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// Because projId and updateUserId are both int?, swapping them in a positional call
			// still compiles. Named arguments prevent sending a user id as the project id.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_QuickFormLinks with one Int32 input, LinkId. A null argument
		/// becomes DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteQuickFormLinks(this IDbConnection dbConnection,
			int? linkId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_QuickFormLinks";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "LinkId", linkId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_QuickForms with one Int32 input, FormId. Its command, transaction
		/// and log handling match the other single-id methods.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteQuickForms(this IDbConnection dbConnection,
			int? formId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_QuickForms";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "FormId", formId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_RecurringTasks with one Int32 input, RecurringTaskId. A null
		/// argument becomes DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteRecurringTasks(this IDbConnection dbConnection,
			int? recurringTaskId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_RecurringTasks";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "RecurringTaskId", recurringTaskId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_Releases with three Int32 inputs. Here the record key is named
		/// simply Id, followed by UpdateUserId and ProjId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteReleases(this IDbConnection dbConnection,
			int? id = null,
			int? updateUserId = null,
			int? projId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_Releases";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			// The SQL parameter name is the bare "Id", taken from the C# argument id. Only this
			// method here uses that name.
			cmd.Parameters.Add(CreateNewParameter(cmd, "Id", id ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_ReportParams with one Int32 input, RptParamId. A null argument
		/// becomes DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteReportParams(this IDbConnection dbConnection,
			int? rptParamId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_ReportParams";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "RptParamId", rptParamId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			return result;
		}

		/// <summary>
		/// Prepares dbo.sp_Delete_ReportRuns with one Int32 input, RunId. Like every method here,
		/// it returns a new wrapper around a new command on each call.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteReportRuns(this IDbConnection dbConnection,
			int? runId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_ReportRuns";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "RunId", runId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32,  0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			var result = new OrmLiteStoredProcedureWrapper {
				Statement = new OrmLiteSPStatement(cmd),
				DbCommand = cmd
			};
			// Each wrapper owns its own command. Reusing one wrapper for a second delete would
			// reuse the parameters bound here, so callers get a new wrapper for each call.
			return result;
		}

		#endregion
	}
}
