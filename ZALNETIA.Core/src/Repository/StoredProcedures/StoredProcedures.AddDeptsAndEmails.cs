/*
 * Builds stored-procedure commands for a set of insert procedures, one extension method on
 * IDbConnection per procedure, without running any of them. Every method follows the same path. It
 * creates a DbCommand on the caller's connection and enlists it in the shared
 * OrmLiteConfig.TSTransaction when one is set. It then binds each argument as a typed input
 * parameter, with null turned into DBNull, writes the call to the debug log, and returns the
 * command inside an OrmLiteStoredProcedureWrapper. Five of the seven methods also bind an Int32
 * "retval" InputOutput parameter, which the caller can read back after running the wrapped
 * statement.
 */
using ServiceStack;

using System;
using System.Data;
using System.Linq;
using ServiceStack.Logging;
using System.Data.Common;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
    {
		/// <summary>
		/// Adds a new record to the DeptBillings table.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddDeptBillings(this IDbConnection dbConnection, int? deptAppId = default(int?), string billingType = null, DateTime? dateBilled = default(DateTime?), decimal? billAmt = default(decimal?), DateTime? dateFrom = default(DateTime?), DateTime? dateThru = default(DateTime?), string comments = null, int? affiliateId = default(int?), decimal? affiliateAmt = default(decimal?))
		{
			// The cast to DbCommand gives access to the DbTransaction-typed Transaction property
			// and the DbParameter collection used below; a provider whose command does not derive
			// from DbCommand makes this cast throw InvalidCastException.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_DeptBillings";
			// With CommandType.StoredProcedure the provider treats CommandText as a procedure name
			// and passes the parameters by name, so no SQL text is assembled from the argument
			// values.
			dbCmd.CommandType = CommandType.StoredProcedure;
			// Reads the static OrmLiteConfig.TSTransaction so the command joins the transaction
			// stored there. When that field is null the command gets no explicit transaction. The
			// cast throws if the stored object is not a DbTransaction.
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// Nullable arguments go through HasValue and are boxed via .Value, so a missing value
			// becomes DBNull.Value, which the provider sends as SQL NULL. Example: deptAppId = 12
			// binds 12, while deptAppId = null binds DBNull. Parameters are added in the order of
			// the method's arguments.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptAppId", deptAppId.HasValue ? (object)deptAppId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			// Strings use the null-coalescing form instead: only a null reference becomes DBNull,
			// and any non-null string is bound exactly as given.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "BillingType", (object)billingType ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DateBilled", dateBilled.HasValue ? (object)dateBilled.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.DateTime));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "BillAmt", billAmt.HasValue ? (object)billAmt.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Decimal));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DateFrom", dateFrom.HasValue ? (object)dateFrom.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.DateTime));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DateThru", dateThru.HasValue ? (object)dateThru.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.DateTime));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Comments", (object)comments ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AffiliateId", affiliateId.HasValue ? (object)affiliateId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AffiliateAmt", affiliateAmt.HasValue ? (object)affiliateAmt.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Decimal));

			// The whole log text, including the LINQ pass over every parameter, is built before
			// Log.Debug is called. Because Aggregate starts from string.Empty, each item is
			// prefixed with ", ", giving for example "dbo.sp_Add_DeptBillings: , DeptAppId = '12',
			// BillingType = 'X', ...". DBNull values print as ''.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Nothing has been executed yet: Statement and DbCommand are both built from the same
			// dbCmd. Running the statement and disposing the command are left to the caller.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		/// <summary>
		/// Adds a new record to the Depts table.
		/// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddDepts(this IDbConnection dbConnection, int? companyId = default(int?), string deptName = null, int? projId = default(int?), int? updateUserId = default(int?))
		{
			// Same steps as SpAddDeptBillings, with four inputs and an added retval parameter.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_Depts";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "CompanyId", companyId.HasValue ? (object)companyId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptName", (object)deptName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? (object)projId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			// retval is bound as InputOutput with a starting value of 0 rather than DBNull. After
			// the caller executes the statement, whatever the procedure writes into it can be read
			// from this parameter on the wrapper's DbCommand.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, System.Data.ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// Logging happens before execution, so retval always shows as '0' in this line, never
			// the value the procedure later returns.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The returned wrapper carries retval along with the inputs, so the output stays
			// readable for as long as the caller holds the command.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

        /// <summary>
        /// Adds a new record to the EmailBackups table.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddEmailBackups(this IDbConnection dbConnection, int? deptId = default(int?), string privateFileName = null, string publicFileName = null)
		{
			// Binds three inputs plus retval, in the same order as the arguments.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_EmailBackups";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? (object)deptId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			// Both file names are plain strings: null becomes DBNull and any other value is passed
			// through unchanged.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "PrivateFileName", (object)privateFileName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "PublicFileName", (object)publicFileName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// Same retval pattern as SpAddDepts: start value 0, direction InputOutput, readable
			// only after the caller runs the statement.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, System.Data.ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// As elsewhere, each item in this log text gets a leading ", " and DBNull values print
			// as ''.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

        /// <summary>
        /// Adds a new record to the EmailBatches table.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddEmailBatches(this IDbConnection dbConnection, string statusCode = null, DateTime? dateSent = default(DateTime?), string formName = null, int? nbrRecipients = default(int?), string sendToFilter = null, string sendToFilterSQL = null, string emailSendFrom = null, string emailSubject = null, string emailSentTo = null, string emailBody = null, int? deptId = default(int?), int? updateUserId = default(int?), string emailType = null, DateTime? scheduledSendDate = default(DateTime?))
		{
			// This is the widest method here: fourteen inputs plus retval, for fifteen parameters
			// in total, each bound in the order of the arguments above.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_EmailBatches";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// statusCode is bound as a free-form string; this method checks no codes, so any text
			// or null reaches the procedure.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "StatusCode", (object)statusCode ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DateSent", dateSent.HasValue ? (object)dateSent.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.DateTime));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FormName", (object)formName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "NbrRecipients", nbrRecipients.HasValue ? (object)nbrRecipients.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SendToFilter", (object)sendToFilter ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// SendToFilterSQL is bound as an ordinary string parameter like the others, so this
			// method passes its text as a value and never runs it.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SendToFilterSQL", (object)sendToFilterSQL ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailSendFrom", (object)emailSendFrom ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailSubject", (object)emailSubject ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailSentTo", (object)emailSentTo ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// The body is bound as DbType.String with no size set here, so the full string the
			// caller supplies is what gets passed.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailBody", (object)emailBody ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? (object)deptId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailType", (object)emailType ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// DateSent and ScheduledSendDate are independent nullables. A batch given neither
			// binds two NULLs, and setting one does not affect the other.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ScheduledSendDate", scheduledSendDate.HasValue ? (object)scheduledSendDate.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.DateTime));
			// This retval is added last, after all fourteen inputs, matching the position used by
			// the other methods that have one.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, System.Data.ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// Every bound value appears in full in this debug line, so for this procedure it
			// includes the complete subject, recipient text, filter text and body.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

        /// <summary>
        /// Adds a new record to the EmailStyleTemplates table.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddEmailStyleTemplates(this IDbConnection dbConnection, int? deptId = default(int?), string templateName = null, string templateURL = null, int? updateUserId = default(int?))
		{
			// Unlike most methods here, this one binds no retval, so the wrapper's command carries
			// only the four inputs and there is no output parameter to read back.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_EmailStyleTemplates";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? (object)deptId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TemplateName", (object)templateName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// templateURL is passed as a plain string; this method does not check its format.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TemplateURL", (object)templateURL ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));

			// Same log format as the other methods, and with no retval the line lists only the
			// four inputs.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}


        #region Adds a new record to the EmailTemplates table.

        /// <summary>
        /// Binds seven inputs plus retval. isPublic is a string, not a bool, so whatever flag text
        /// the caller passes is sent unchanged as DbType.String, and null becomes DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddEmailTemplates(this IDbConnection dbConnection, string templateName = null, string isPublic = null, string formName = null, string emailSubject = null, string emailBody = null, int? deptId = default(int?), int? updateUserId = default(int?))
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_EmailTemplates";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TemplateName", (object)templateName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsPublic", (object)isPublic ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FormName", (object)formName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailSubject", (object)emailSubject ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EmailBody", (object)emailBody ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? (object)deptId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			// Same retval pattern, added after the seven inputs; read it from the wrapper's
			// DbCommand after execution.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, System.Data.ParameterDirection.InputOutput, System.Data.DbType.Int32));

			// Built before execution, so retval logs as '0' here.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		#endregion

		/// <summary>
		/// Adds a new record to the EscalationRuleActions table.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddEscalationRuleActions(this IDbConnection dbConnection, int? ruleId = default(int?), string fieldName = null, string value = null, int? updateUserId = default(int?))
		{
			// Binds four inputs plus retval to dbo.sp_Add_EscalationRuleActions, with the same
			// transaction enlistment as the other methods.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_EscalationRuleActions";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "RuleId", ruleId.HasValue ? (object)ruleId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FieldName", (object)fieldName ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			// The argument named value is an ordinary string parameter here, not the
			// property-setter keyword, and is bound under the name "Value"; null becomes DBNull.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Value", (object)value ?? System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32));
			// retval again starts at 0 as InputOutput; its value after execution comes from the
			// procedure.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, System.Data.ParameterDirection.InputOutput, System.Data.DbType.Int32));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Returned unexecuted; the caller decides when to run the statement and when to
			// dispose the command.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
	}
}
