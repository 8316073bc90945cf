/*
 * Builds ServiceStack OrmLite stored-procedure commands for five dbo "sp_Add_" procedures without
 * running them. Each extension method on IDbConnection creates a DbCommand and joins it to
 * OrmLiteConfig.TSTransaction when one is set. It then adds one named input parameter per
 * argument, turning null into DBNull.Value, and appends an Int32 "retval" parameter in InputOutput
 * direction seeded with 0. Finally it logs the command text and parameters at debug level and
 * returns the command inside an OrmLiteStoredProcedureWrapper. Running the command and reading
 * retval afterwards is up to the caller, through the wrapper's Statement or DbCommand.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, and any argument left out is still added as a parameter
        /// holding DBNull.Value. The procedure therefore receives an explicit NULL for it instead
        /// of falling back to a default of its own.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddRecurringTasks(this IDbConnection dbConnection, int? fKId = default(int?), string entityCode = null, string recurrenceTypeCode = null, int? recurrenceUnits = default(int?), string recurrenceDuration = null, string description = null, int? ownerUserId = default(int?), int? updateUserId = default(int?)) {
			// The cast to DbCommand is what allows DbParameter and DbTransaction to be used below.
			// It throws InvalidCastException if the provider's CreateCommand returns an IDbCommand
			// that does not derive from DbCommand.
			var statement = (DbCommand)dbConnection.CreateCommand();
			statement.CommandText = "dbo.sp_Add_RecurringTasks";
			statement.CommandType = CommandType.StoredProcedure;
			// When OrmLiteConfig.TSTransaction is set, the command is enlisted in that transaction
			// so its insert commits or rolls back with it; otherwise Transaction is null. The cast
			// throws if the stored transaction is not a DbTransaction.
			statement.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A nullable int is boxed to its underlying int only when it has a value. For example,
            // fKId = 5 gives FKId = 5, and fKId = null gives FKId = DBNull.Value.
            statement.Parameters.Add(CreateNewParameter(statement, "FKId", fKId != null ? (object)fKId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "EntityCode", entityCode != null ? (object)entityCode : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "RecurrenceTypeCode", recurrenceTypeCode != null ? (object)recurrenceTypeCode : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "RecurrenceUnits", recurrenceUnits != null ? (object)recurrenceUnits : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "RecurrenceDuration", recurrenceDuration != null ? (object)recurrenceDuration : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Description", description != null ? (object)description : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "OwnerUserId", ownerUserId != null ? (object)ownerUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // The "retval" parameter starts at 0 and is marked InputOutput so the procedure can
            // write a value back. The caller reads it from the DbCommand's Parameters after
            // executing the command, and sees 0 if the procedure never sets it.
            statement.Parameters.Add(CreateNewParameter(statement, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// The log text is built on every call, whatever the log level. Because Aggregate is
			// seeded with string.Empty, the list starts with a separator: with fKId = 5 and
			// nothing else set, it reads "dbo.sp_Add_RecurringTasks: , FKId = '5', EntityCode =
			// '', … , retval = '0'". DBNull values print as empty quotes, and every value,
			// descriptions included, is written verbatim.
			Log.Debug($"{statement.CommandText}: {statement.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			// Nothing has run at this point. The wrapper offers the command both as an
			// OrmLiteSPStatement built from it and as the raw DbCommand.
			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(statement),
				DbCommand = statement
			};
		}
        /// <summary>
        /// Takes 26 optional arguments, which become 27 parameters once retval is added. The
        /// IsAutoAdjustEstDates and IsActive flags are strings here and are sent as DbType.String,
        /// not as booleans.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddReleases(this IDbConnection dbConnection, int? projId = default(int?), int? folderId = default(int?), int? releaseId = default(int?), int? parentId = default(int?), string releaseType = null, string title = null, string description = null, int? ownerUserId = default(int?), int? assigneeUserId = default(int?), string isAutoAdjustEstDates = null, int? updateUserId = default(int?), string statusCode = null, string isActive = null, DateTime? estStartDate = default(DateTime?), DateTime? estFinishDate = default(DateTime?), string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? seqNum = default(int?)) {
			var statement = (DbCommand)dbConnection.CreateCommand();
			statement.CommandText = "dbo.sp_Add_Releases";
			statement.CommandType = CommandType.StoredProcedure;
			statement.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            statement.Parameters.Add(CreateNewParameter(statement, "ProjId", projId != null ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "FolderId", folderId != null ? (object)folderId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// ReleaseId is an input like every other argument; only retval can carry a value back
			// from the procedure.
			statement.Parameters.Add(CreateNewParameter(statement, "ReleaseId", releaseId != null ? (object)releaseId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "ParentId", parentId != null ? (object)parentId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "ReleaseType", releaseType != null ? (object)releaseType : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Title", title != null ? (object)title : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Description", description != null ? (object)description : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "OwnerUserId", ownerUserId != null ? (object)ownerUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "AssigneeUserId", assigneeUserId != null ? (object)assigneeUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "IsAutoAdjustEstDates", isAutoAdjustEstDates != null ? (object)isAutoAdjustEstDates : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "StatusCode", statusCode != null ? (object)statusCode : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "IsActive", isActive != null ? (object)isActive : DBNull.Value, ParameterDirection.Input, DbType.String));
			// The estimated start and finish dates go out as DbType.DateTime, and a null date
			// becomes a database NULL.
			statement.Parameters.Add(CreateNewParameter(statement, "EstStartDate", estStartDate != null ? (object)estStartDate : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			statement.Parameters.Add(CreateNewParameter(statement, "EstFinishDate", estFinishDate != null ? (object)estFinishDate : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			// Custom1 to Custom10 are checked one by one against null only. An empty string "" is
			// therefore sent as an empty string, not as NULL.
			statement.Parameters.Add(CreateNewParameter(statement, "Custom1", custom1 != null ? (object)custom1 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom2", custom2 != null ? (object)custom2 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom3", custom3 != null ? (object)custom3 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom4", custom4 != null ? (object)custom4 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom5", custom5 != null ? (object)custom5 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom6", custom6 != null ? (object)custom6 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom7", custom7 != null ? (object)custom7 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom8", custom8 != null ? (object)custom8 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom9", custom9 != null ? (object)custom9 : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "Custom10", custom10 != null ? (object)custom10 : DBNull.Value, ParameterDirection.Input, DbType.String));
			// SeqNum is the last input and is followed by retval, so the parameters are added in
			// the same order as the method's arguments.
			statement.Parameters.Add(CreateNewParameter(statement, "SeqNum", seqNum != null ? (object)seqNum : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // Same retval convention as the other methods: the value starts at 0, and the
            // procedure's result is read back from this parameter after the command runs.
            statement.Parameters.Add(CreateNewParameter(statement, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// The debug line lists all 27 parameters, including the titles, descriptions and
			// custom text.
			Log.Debug($"{statement.CommandText}: {statement.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The command is returned unexecuted, enlisted in the ambient transaction when one is
			// set.
			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(statement),
				DbCommand = statement
			};
		}
        /// <summary>
        /// Takes the report id, the parameter's prompt settings, a drop-down query string and user
        /// ids, all optional. IsHidden is passed as a string flag.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddReportParams(this IDbConnection dbConnection, int? rptId = default(int?), string paramName = null, string promptCaption = null, string promptType = null, string defaultValue = null, string dropDownSQL = null, int? createUserId = default(int?), int? updateUserId = default(int?), string isHidden = null) {
			var statement = (DbCommand)dbConnection.CreateCommand();
			statement.CommandText = "dbo.sp_Add_ReportParams";
			statement.CommandType = CommandType.StoredProcedure;
			statement.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            statement.Parameters.Add(CreateNewParameter(statement, "RptId", rptId != null ? (object)rptId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "ParamName", paramName != null ? (object)paramName : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "PromptCaption", promptCaption != null ? (object)promptCaption : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "PromptType", promptType != null ? (object)promptType : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "DefaultValue", defaultValue != null ? (object)defaultValue : DBNull.Value, ParameterDirection.Input, DbType.String));
			// DropDownSQL is sent only as a string parameter value; this method never runs its
			// text as a command.
			statement.Parameters.Add(CreateNewParameter(statement, "DropDownSQL", dropDownSQL != null ? (object)dropDownSQL : DBNull.Value, ParameterDirection.Input, DbType.String));
			// Unlike the other methods, this one takes both CreateUserId and UpdateUserId, and
			// each is nulled on its own.
			statement.Parameters.Add(CreateNewParameter(statement, "CreateUserId", createUserId != null ? (object)createUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "IsHidden", isHidden != null ? (object)isHidden : DBNull.Value, ParameterDirection.Input, DbType.String));
            // retval is added after all the inputs, in the same shape as the other methods.
            statement.Parameters.Add(CreateNewParameter(statement, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// The log shows the DropDownSQL text together with the other values.
			Log.Debug($"{statement.CommandText}: {statement.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The caller runs the wrapped command and can then read retval from the DbCommand.
			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(statement),
				DbCommand = statement
			};
		}
        /// <summary>
        /// Sends only PKName and UpdateUserId, plus retval.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddReportRuns(this IDbConnection dbConnection, string pKName = null, int? updateUserId = default(int?)) {
			var statement = (DbCommand)dbConnection.CreateCommand();
			statement.CommandText = "dbo.sp_Add_ReportRuns";
			statement.CommandType = CommandType.StoredProcedure;
			statement.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null PKName is sent as NULL, while an empty string is sent unchanged.
            statement.Parameters.Add(CreateNewParameter(statement, "PKName", pKName != null ? (object)pKName : DBNull.Value, ParameterDirection.Input, DbType.String));
			statement.Parameters.Add(CreateNewParameter(statement, "UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // As in the other methods, the procedure can write a value back through retval.
            statement.Parameters.Add(CreateNewParameter(statement, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// With no arguments given, the log reads "dbo.sp_Add_ReportRuns: , PKName = '',
			// UpdateUserId = '', retval = '0'".
			Log.Debug($"{statement.CommandText}: {statement.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(statement),
				DbCommand = statement
			};
		}
        /// <summary>
        /// Sends a RunId and a PKValue string, plus retval.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddReportRunsParams(this IDbConnection dbConnection, int? runId = default(int?), string pKValue = null) {
			var statement = (DbCommand)dbConnection.CreateCommand();
			statement.CommandText = "dbo.sp_Add_ReportRunsParams";
			statement.CommandType = CommandType.StoredProcedure;
			statement.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

            // A null runId becomes DBNull.Value, so the procedure receives NULL for RunId.
            statement.Parameters.Add(CreateNewParameter(statement, "RunId", runId != null ? (object)runId : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			statement.Parameters.Add(CreateNewParameter(statement, "PKValue", pKValue != null ? (object)pKValue : DBNull.Value, ParameterDirection.Input, DbType.String));
            // retval starts at 0 and holds whatever the procedure writes back once the command has
            // been run.
            statement.Parameters.Add(CreateNewParameter(statement, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

			// The PKValue text is written to the debug log as it is.
			Log.Debug($"{statement.CommandText}: {statement.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The command is not disposed here; it is handed to the caller inside the wrapper.
			return new OrmLiteStoredProcedureWrapper()
			{
				Statement = new OrmLiteSPStatement(statement),
				DbCommand = statement
			};
		}
	}
}
