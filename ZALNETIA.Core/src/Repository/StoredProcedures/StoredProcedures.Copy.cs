/*
 * Prepares, without running them, calls to eleven stored procedures in the dbo schema; the
 * procedure names point to copy and create work on projects, tests, notes, links and apps. Every
 * method follows the same sequence. It creates a command from the connection, names the procedure,
 * and attaches the transaction in OrmLiteConfig.TSTransaction when one is set. It then adds one
 * input parameter per argument through CreateNewParameter, logs the call through Log.Debug, and
 * returns the command inside an OrmLiteStoredProcedureWrapper. OrmLiteConfig.TSTransaction is the
 * only outside state these methods read, and they read it at build time, so it must be set before
 * the method is called. Running, reading results from and disposing the command are left to
 * whoever receives the wrapper.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Builds the call to dbo.sp_Copy_UsersToProject. userIdsToCopy travels as one string
		/// parameter, so a set of several ids has to be packed into a single string before the
		/// call, in whatever form the procedure expects.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyUsersToProject(this IDbConnection dbConnection, int? sourceProjectId = default(int?), int? destinationProjectId = default(int?), string userIdsToCopy = default(string), int? updateUserId = default(int?))
		{
			// The command belongs to the given connection and is neither executed nor disposed
			// here; it leaves only through the returned wrapper, so its lifetime rests with the
			// caller.
			var dbCommand = dbConnection.CreateCommand();
			// With CommandType.StoredProcedure the text is just the schema-qualified procedure
			// name, and values reach the procedure only through the parameter collection, never
			// through the SQL text.
			dbCommand.CommandText = "dbo.sp_Copy_UsersToProject";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// The transaction is read from OrmLiteConfig.TSTransaction when the command is built,
			// not when it runs. A transaction set afterwards is therefore not picked up, and a
			// null value leaves the command with no explicit transaction. The cast throws
			// InvalidCastException if the stored object is not a DbTransaction.
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// A null argument becomes DBNull.Value, so the procedure receives SQL NULL. The
			// (object) cast lets int and DBNull share one conditional type. Because every
			// parameter is always added, omitting an argument sends NULL rather than letting a
			// SQL-side default apply: calling with only destinationProjectId: 9 sends
			// SourceProjectId NULL and DestinationProjectId 9.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SourceProjectId", (sourceProjectId != null ? (object)sourceProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "DestinationProjectId", (destinationProjectId != null ? (object)destinationProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			// DbType.String sends Unicode text. A null string becomes SQL NULL, but an empty
			// string is passed through as an empty value, not as NULL.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UserIdsToCopy", (userIdsToCopy != null ? (object)userIdsToCopy : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			// Parameters are joined into one debug line by Aggregate from an empty seed, so the
			// text after the colon starts with a separator. For SourceProjectId 5,
			// DestinationProjectId 9 and a null UserIdsToCopy, the line reads
			// "dbo.sp_Copy_UsersToProject: , SourceProjectId = '5', DestinationProjectId = '9',
			// UserIdsToCopy = ''". DBNull prints as empty.
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));

			// Statement and DbCommand both wrap the same command object, so parameter changes made
			// through one are seen through the other. The DbCommand cast throws
			// InvalidCastException if the connection produced a command that does not derive from
			// DbCommand.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Same pattern for dbo.sp_Copy_WorkflowToProject. The text argument here is entityCode,
		/// not a list of ids, and it too becomes NULL when omitted.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyWorkflowToProject(this IDbConnection dbConnection, int? sourceProjectId = default(int?), int? destinationProjectId = default(int?), string entityCode = default(string), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Copy_WorkflowToProject";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SourceProjectId", (sourceProjectId != null ? (object)sourceProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "DestinationProjectId", (destinationProjectId != null ? (object)destinationProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			// EntityCode is sent as DbType.String (Unicode) here, while the notes and
			// traceability-link builders send the same-named argument as DbType.AnsiString. Each
			// type should match its own procedure's declaration.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "EntityCode", (entityCode != null ? (object)entityCode : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyNotes. Source and destination are plain ids (SrcId, DestId), with
		/// entityCode selecting what kind of record they refer to, rather than project ids.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyNotes(this IDbConnection dbConnection, string entityCode = default(string), int? srcId = default(int?), int? destId = default(int?), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyNotes";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// DbType.AnsiString sends non-Unicode text. Characters outside the server's code page
			// in entityCode may not survive the conversion.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "EntityCode", (entityCode != null ? (object)entityCode : System.DBNull.Value), ParameterDirection.Input, DbType.AnsiString, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SrcId", (srcId != null ? (object)srcId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "DestId", (destId != null ? (object)destId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyTestAutomations between two test ids. It uses the same
		/// From/To/UpdateUserId parameter shape as the test-step copy builder below.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyTestAutomations(this IDbConnection dbConnection, int? fromTest = default(int?), int? toTest = default(int?), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyTestAutomations";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// Parameter order is the order of the Add calls and of the log line. The procedure is
			// still matched by parameter name, so any rename here must follow the procedure's own
			// parameter names.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "FromTest", (fromTest != null ? (object)fromTest.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "ToTest", (toTest != null ? (object)toTest.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyTestSetItems. It takes test-set ids rather than test ids, and
		/// otherwise matches the test-automation builder step for step.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyTestSetItems(this IDbConnection dbConnection, int? fromTestSet = default(int?), int? toTestSet = default(int?), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyTestSetItems";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "FromTestSet", (fromTestSet != null ? (object)fromTestSet.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "ToTestSet", (toTestSet != null ? (object)toTestSet.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyTestSteps. Its arguments and parameter names (FromTest, ToTest,
		/// UpdateUserId) are identical to the test-automation builder, so swapping the two methods
		/// would still bind without any error.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyTestSteps(this IDbConnection dbConnection, int? fromTest = default(int?), int? toTest = default(int?), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyTestSteps";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "FromTest", (fromTest != null ? (object)fromTest.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "ToTest", (toTest != null ? (object)toTest.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyTokenFile. It takes only the two test ids and, unlike the other copy
		/// builders, passes no UpdateUserId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyTokenFile(this IDbConnection dbConnection, int? oldTestId = default(int?), int? newTestId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyTokenFile";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// If both ids are omitted, both parameters go out as NULL; nothing in this method
			// checks that either id is present.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "OldTestId", (oldTestId != null ? (object)oldTestId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "NewTestId", (newTestId != null ? (object)newTestId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CopyTraceabilityLinks. Its parameter list and types mirror the notes
		/// builder exactly: EntityCode as AnsiString, then SrcId, DestId and UpdateUserId as Int32.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCopyTraceabilityLinks(this IDbConnection dbConnection, string entityCode = default(string), int? srcId = default(int?), int? destId = default(int?), int? updateUserId = default(int?))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CopyTraceabilityLinks";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// A null entityCode becomes SQL NULL, so leaving it out here gives the procedure no
			// entity kind rather than a default one.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "EntityCode", (entityCode != null ? (object)entityCode : System.DBNull.Value), ParameterDirection.Input, DbType.AnsiString, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SrcId", (srcId != null ? (object)srcId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "DestId", (destId != null ? (object)destId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "UpdateUserId", (updateUserId != null ? (object)updateUserId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_Create_ProjectGrids. It takes the source and destination project ids plus
		/// an entity code but, unlike the copy builders, no UpdateUserId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCreateProjectGrids(this IDbConnection dbConnection, int? sourceProjectId = default(int?), int? destinationProjectId = default(int?), string entityCode = default(string))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_Create_ProjectGrids";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SourceProjectId", (sourceProjectId != null ? (object)sourceProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "DestinationProjectId", (destinationProjectId != null ? (object)destinationProjectId.Value : System.DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
			// EntityCode is Unicode (DbType.String) here, as in the workflow builder.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "EntityCode", (entityCode != null ? (object)entityCode : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CreateAppListManager from a single app code, passed as Unicode text; the
		/// debug line therefore holds just one entry.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCreateAppListManager(this IDbConnection dbConnection, string appCode = default(string))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CreateAppListManager";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// With appCode omitted, the only parameter is SQL NULL and the logged value is empty.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "AppCode", (appCode != null ? (object)appCode : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}

		/// <summary>
		/// Builds dbo.sp_CreateAppThemeFromApp from source and target app codes and a theme name,
		/// all three sent as Unicode strings.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCreateAppThemeFromApp(this IDbConnection dbConnection, string sourceAppCode = default(string), string targetAppCode = default(string), string themeName = default(string))
		{
			var dbCommand = dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_CreateAppThemeFromApp";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			
			// Each string argument is mapped to NULL on its own, so any mix of supplied and
			// omitted values reaches the procedure unchanged, and any checking of them is left to
			// the procedure.
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "SourceAppCode", (sourceAppCode != null ? (object)sourceAppCode : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "TargetAppCode", (targetAppCode != null ? (object)targetAppCode : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			dbCommand.Parameters.Add(CreateNewParameter((DbCommand)dbCommand, "ThemeName", (themeName != null ? (object)themeName : System.DBNull.Value), ParameterDirection.Input, DbType.String, 0));
			
			Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, 
				dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));
			
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement((IDbCommand)dbCommand),
				DbCommand = (DbCommand)dbCommand
			};
		}
	}
}
