/*
 * Builds commands that call delete stored procedures in the dbo schema, one extension method on
 * IDbConnection per procedure, without running them. Every method follows the same path. It
 * creates a DbCommand from the connection and names the procedure. It enlists the command in
 * OrmLiteConfig.TSTransaction when that shared static holds a transaction. It adds nullable Int32
 * input parameters and writes the procedure name and parameter values to the debug log. Last, it
 * returns an OrmLiteStoredProcedureWrapper that holds an OrmLiteSPStatement built over the command
 * and the command itself. The caller runs the command through the wrapper.
 */
#region

using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack.OrmLite;

#endregion

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	#region Statements
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Each argument left out goes to the procedure as SQL NULL rather than being dropped, so
		/// both parameters are present on every call; what the procedure does with a NULL
		/// TaskTemplateItemId is decided in the database, not here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTaskTemplateItems(
			this IDbConnection dbConnection,
			int? taskTemplateItemId = null,
			int? updateUserId = null
		)
		{
			// If the provider's command type does not derive from DbCommand, this cast throws
			// InvalidCastException before anything else happens.
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TaskTemplateItems";
			cmd.CommandType = CommandType.StoredProcedure;
			// The ambient transaction is read once, when the command is built; when it is null the
			// command carries no transaction, and a transaction put into TSTransaction afterwards
			// does not reach this command.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// The cast to object is needed because int? and DBNull have no common type for the ??
			// operator; with it, 5 is boxed and passed as is, while null becomes DBNull.Value, the
			// ADO.NET marker for SQL NULL.
			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TaskTemplateItemId",
					taskTemplateItemId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			// UpdateUserId is bound the same way, and nothing here checks that it is positive or
			// names an existing user.
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			// Aggregate is seeded with an empty string, so each entry is prefixed with a comma.
			// For taskTemplateItemId 5 and no user, the text after the procedure name is ",
			// TaskTemplateItemId = '5', UpdateUserId = ''" if the stored parameter names equal the
			// names passed in, since DBNull.Value prints as empty text. The whole string is
			// formatted before Log.Debug is called.
			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			// The method neither executes nor disposes the command; the same cmd instance is
			// stored in DbCommand and passed to the OrmLiteSPStatement constructor, so whoever
			// holds the wrapper is left to run and release it.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Same build as SpDeleteTaskTemplateItems with a third input, ProjId; all three are
		/// independent, so a call with no arguments sends three NULLs.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTaskTemplates(
			this IDbConnection dbConnection,
			int? taskTemplateId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TaskTemplates";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TaskTemplateId",
					taskTemplateId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			// ProjId is added last, so in the logged text it follows UpdateUserId, matching the
			// order of the method's arguments.
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Builds the dbo.sp_Delete_TestAutomations call; the row key is sent under the plain name
		/// Id rather than a table-specific name, next to UpdateUserId and ProjId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestAutomations(
			this IDbConnection dbConnection,
			int? id = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestAutomations";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"Id",
					id ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Builds dbo.sp_Delete_TestCases with TestCaseId, UpdateUserId and ProjId, each Int32 and
		/// each turned into DBNull.Value when null; for testCaseId 12, updateUserId 3 and no
		/// project, the values sent are 12, 3 and NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestCases(
			this IDbConnection dbConnection,
			int? testCaseId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestCases";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestCaseId",
					testCaseId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// The identifier argument is configId and its parameter is ConfigId; apart from that name,
		/// the build matches the other three-parameter deletes.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestConfigurations(
			this IDbConnection dbConnection,
			int? configId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestConfigurations";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"ConfigId",
					configId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Unlike the other methods, this one takes updateUserId first and the row key id third, so
		/// positional callers must pass user, project, id and department in that order; named
		/// arguments keep them apart. DeptId appears only in this method.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestHosts(
			this IDbConnection dbConnection,
			int? updateUserId = null,
			int? projId = null,
			int? id = null,
			int? deptId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestHosts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// Parameters are added in signature order, so the log shows UpdateUserId first and
			// DeptId last.
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"Id", id ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"DeptId", deptId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Takes only the result's id, with no user or project, so the log lists a single
		/// parameter, such as ", TestRunResultId = '40'" after the procedure name if the stored
		/// name matches.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestRunResults(
			this IDbConnection dbConnection,
			int? testRunResultId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestRunResults";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestRunResultId",
					testRunResultId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Like SpDeleteTestRunResults, this sends only the run id; a call with no argument still
		/// yields a command whose TestRunId is NULL once it is executed.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestRuns(
			this IDbConnection dbConnection,
			int? testRunId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestRuns";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestRunId",
					testRunId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Builds dbo.sp_Delete_Tests with TestId, UpdateUserId and ProjId; the command picks up
		/// the shared transaction as it stands at this call, so a command built before a
		/// transaction is assigned stays outside it.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTests(
			this IDbConnection dbConnection,
			int? testId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_Tests";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestId",
					testId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// The key is sent as Id, as in SpDeleteTestAutomations, alongside UpdateUserId and ProjId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestSchedules(
			this IDbConnection dbConnection,
			int? id = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestSchedules";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"Id",
					id ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Builds dbo.sp_Delete_TestSetItems for one item id, with the acting user and project as
		/// extra Int32 inputs; each null argument becomes DBNull.Value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestSetItems(
			this IDbConnection dbConnection,
			int? testSetItemId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestSetItems";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestSetItemId",
					testSetItemId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}

		/// <summary>
		/// Builds dbo.sp_Delete_TestSets; whether deleting a set also removes its items is left to
		/// the procedure, since the returned command names only this one procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteTestSets(
			this IDbConnection dbConnection,
			int? testSetId = null,
			int? updateUserId = null,
			int? projId = null
		)
		{
			var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Delete_TestSets";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(
					cmd,
					"TestSetId",
					testSetId ?? (object) DBNull.Value,
					ParameterDirection.Input,
					DbType.Int32,
					size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));
			cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, size: 0));

			Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

			// Like every method here, this returns before any database round trip, so errors
			// raised by the procedure, such as an unknown parameter name, surface only when the
			// wrapper's command is executed.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}
	}
	#endregion
}
