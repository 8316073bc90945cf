/*
 * Prepares calls to sixteen stored procedures named dbo.sp_GetForUpdate_<table> without running
 * them, with one extension method per procedure on any IDbConnection. Every method takes the same
 * steps in the same order. It creates a command on the connection and marks it as a
 * stored-procedure call. It enlists the command in OrmLite's TSTransaction when one is set, adds
 * one nullable Int32 input parameter through CreateNewParameter, and writes the procedure name and
 * parameter values to the debug log. It then wraps the command in an OrmLiteSPStatement and
 * returns both inside an OrmLiteStoredProcedureWrapper for the caller to execute.
 */
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Returns an unexecuted call to dbo.sp_GetForUpdate_QuickFormLinks with the single input
		/// LinkId. When linkId is left at its default of null, LinkId is still sent, as SQL NULL
		/// rather than omitted, and the procedure decides what NULL means. No database round trip
		/// happens here; the connection is only used to create the command.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateQuickFormLinks(this System.Data.IDbConnection dbConnection, int? linkId = null)
		{
			// CreateCommand returns the IDbCommand interface. The cast to DbCommand is what makes
			// DbParameter and DbTransaction usable below, and it throws InvalidCastException for a
			// provider whose command type does not derive from DbCommand.
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_QuickFormLinks";
			// With CommandType.StoredProcedure, CommandText is sent as a procedure name and the
			// parameters bind by name, instead of the text being run as a SQL batch.
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			// OrmLiteConfig.TSTransaction is read once, at build time. If it is set, the command
			// joins that transaction; if it is null, Transaction is set to null and the command
			// runs outside any transaction. A transaction begun after this method returns is not
			// picked up, and the cast throws if the stored transaction is not a DbTransaction.
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// ADO.NET does not treat a C# null Value as a database NULL, so a missing id is mapped
			// to DBNull.Value. A present id is boxed as an int, so linkId 42 sends LinkId = 42.
			// Zero and negative ids are not rejected and pass through unchanged.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkId", linkId.HasValue ? (object)linkId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			// The log line is written before anything runs. The Aggregate seed is string.Empty and
			// each step formats "{0}, {1}", so every parameter gets a leading comma and space. For
			// example, linkId 42 logs dbo.sp_GetForUpdate_QuickFormLinks: , LinkId = '42', and a
			// null linkId logs LinkId = '' because DBNull formats as an empty string. The string
			// is built even when debug logging is off.
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			// The statement is created only after the transaction and parameter are set, so it is
			// built over a fully prepared command.
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			// The command is neither executed nor disposed here. It leaves inside the wrapper
			// alongside the statement, so the caller must run it and then dispose of it.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Takes the same steps as SpGetForUpdateQuickFormLinks, aimed at
		/// dbo.sp_GetForUpdate_QuickForms with the single input FormId. Calling it with no argument
		/// sends FormId as NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateQuickForms(this System.Data.IDbConnection dbConnection, int? formId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_QuickForms";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// int? covers exactly the Int32 range, so any value a caller can pass fits
			// DbType.Int32 without overflow. For example, formId 7 is sent as FormId = 7.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FormId", formId.HasValue ? (object)formId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_RecurringTasks with RecurringTaskId. The string literal
		/// given to CreateNewParameter is what reaches the server, not the C# argument name, which
		/// differs from it in the case of its first letter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateRecurringTasks(this System.Data.IDbConnection dbConnection, int? recurringTaskId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_RecurringTasks";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			// The command keeps the transaction reference it is given here. Execute the returned
			// wrapper before TSTransaction is committed or rolled back, so that the command still
			// runs inside a live transaction.
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// A null recurringTaskId sends DBNull.Value; recurringTaskId 12 sends RecurringTaskId
			// = 12.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RecurringTaskId", recurringTaskId.HasValue ? (object)recurringTaskId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_Releases. Only this method names its parameter plain Id, so
		/// the literal passed to CreateNewParameter must stay "Id" for the value to bind to the
		/// procedure's input.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateReleases(this System.Data.IDbConnection dbConnection, int? id = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Releases";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Id", id.HasValue ? (object)id.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			// With id 3 this logs dbo.sp_GetForUpdate_Releases: , Id = '3'. The procedure name in
			// the log comes from CommandText, so the log always names the procedure this command
			// targets.
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_ReportParams with RptParamId. Renaming the procedure means
		/// editing only CommandText, while renaming the parameter means editing the literal name as
		/// well as the C# argument used for its value.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateReportParams(this System.Data.IDbConnection dbConnection, int? rptParamId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ReportParams";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// GetValueOrDefault is reached only when HasValue is true, so it never falls back to 0
			// here; the only other outcome is DBNull.Value.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RptParamId", rptParamId.HasValue ? (object)rptParamId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_ReportRuns with the single input RunId, following the same
		/// create, enlist, bind, log and wrap order.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateReportRuns(this System.Data.IDbConnection dbConnection, int? runId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ReportRuns";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// runId 0 is sent as RunId = 0, not as NULL, because only a missing value maps to
			// DBNull.Value.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RunId", runId.HasValue ? (object)runId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_ReportRunsParams with RunParamsId. Its name is close to the
		/// ReportParams and ReportRuns methods, and all three take an int?, so calling the wrong
		/// extension targets a different procedure with no compile error.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateReportRunsParams(this System.Data.IDbConnection dbConnection, int? runParamsId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ReportRunsParams";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RunParamsId", runParamsId.HasValue ? (object)runParamsId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			// Each call creates its own command and statement, so two calls return separate
			// commands that can be executed independently.
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_Reports with RptId. The return type matches every other
		/// method in this class, so callers handle all of them the same way apart from the id they
		/// pass.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateReports(this System.Data.IDbConnection dbConnection, int? rptId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Reports";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RptId", rptId.HasValue ? (object)rptId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			// For a null rptId the log reads dbo.sp_GetForUpdate_Reports: , RptId = '', which is
			// the form any omitted id takes in this log.
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_ScheduledEvents with the single input ScheduledEventId,
		/// defaulting to NULL when no id is given.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateScheduledEvents(this System.Data.IDbConnection dbConnection, int? scheduledEventId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ScheduledEvents";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// ScheduledEventId is added as an Input parameter, so the procedure cannot hand a
			// value back through it; results come only from whatever the executed statement
			// returns.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ScheduledEventId", scheduledEventId.HasValue ? (object)scheduledEventId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_SCMChangeListFiles with ChangeListFileId. The method name
		/// keeps the capitalised SCM prefix of the procedure name.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSCMChangeListFiles(this System.Data.IDbConnection dbConnection, int? changeListFileId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_SCMChangeListFiles";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// changeListFileId 250 is sent as ChangeListFileId = 250 and logged as
			// ChangeListFileId = '250'.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ChangeListFileId", changeListFileId.HasValue ? (object)changeListFileId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_SCMChangeLists with ChangeListId. This is a separate
		/// procedure from the ChangeListFiles one above, despite the shared prefix.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSCMChangeLists(this System.Data.IDbConnection dbConnection, int? changeListId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_SCMChangeLists";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			// A null changeListId still adds the parameter, so the parameter collection always
			// holds exactly one entry.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ChangeListId", changeListId.HasValue ? (object)changeListId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_SecurityGroupPrivs with SecurityGroupPrivId, which defaults
		/// to NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSecurityGroupPrivs(this System.Data.IDbConnection dbConnection, int? securityGroupPrivId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_SecurityGroupPrivs";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SecurityGroupPrivId", securityGroupPrivId.HasValue ? (object)securityGroupPrivId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_SecurityGroups with SecurityGroupId. Its parameter differs
		/// from the SecurityGroupPrivs method only by the Priv segment, so the two literals must
		/// not be swapped.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSecurityGroups(this System.Data.IDbConnection dbConnection, int? securityGroupId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_SecurityGroups";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			// If no TSTransaction is set when this runs, the command stays outside any transaction
			// even if the caller later executes it while a transaction is open.
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SecurityGroupId", securityGroupId.HasValue ? (object)securityGroupId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_Sorts with the single input SortId.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSorts(this System.Data.IDbConnection dbConnection, int? sortId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Sorts";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SortId", sortId.HasValue ? (object)sortId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			// The logged values are taken from the parameter collection at this point, so they
			// show exactly what was bound: one name and one quoted value.
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_SupportManagers. The parameter is ManagerId rather than a
		/// name built from the procedure's name, so the literal must match the procedure's own
		/// parameter.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateSupportManagers(this System.Data.IDbConnection dbConnection, int? managerId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_SupportManagers";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ManagerId", managerId.HasValue ? (object)managerId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			// managerId 5 logs dbo.sp_GetForUpdate_SupportManagers: , ManagerId = '5'.
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
		
		/// <summary>
		/// Prepares dbo.sp_GetForUpdate_TaskCosts with TaskCostId. Like every method here, it
		/// returns without touching the database, so failures in the procedure itself appear only
		/// when the caller executes the wrapper.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateTaskCosts(this System.Data.IDbConnection dbConnection, int? taskCostId = null)
		{
			System.Data.Common.DbCommand dbCommand = ((System.Data.Common.DbCommand)dbConnection.CreateCommand());
			dbCommand.CommandText = "dbo.sp_GetForUpdate_TaskCosts";
			dbCommand.CommandType = System.Data.CommandType.StoredProcedure;
			dbCommand.Transaction = (ServiceStack.OrmLite.OrmLiteConfig.TSTransaction != null) ? (System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction : null;

			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TaskCostId", taskCostId.HasValue ? (object)taskCostId.GetValueOrDefault() : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
			Log.Debug((string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)))));
			// The statement wraps the command that already carries TaskCostId and the transaction
			// chosen above.
			var spStatement = new ServiceStack.OrmLite.OrmLiteSPStatement(dbCommand);

			// The caller owns the returned command and must execute and then dispose of it,
			// because nothing in this method does either.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = spStatement,
			    DbCommand = dbCommand,
			};
		}
		
		
	}
}
