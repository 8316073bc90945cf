/*
 * Builds stored procedure commands as extension methods on IDbConnection, without running them.
 * Each method follows the same steps. It creates a DbCommand from the connection and names a dbo
 * procedure. It enlists the command in OrmLiteConfig.TSTransaction when that is set, adds input
 * parameters with null mapped to DBNull.Value, and writes the procedure name and parameter values
 * to the debug log. It then returns a wrapper holding the command and an OrmLiteSPStatement built
 * over it, and execution is left to the caller. The only state the methods share is the static
 * OrmLiteConfig.TSTransaction, which is read at the moment each command is built.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ServiceStack.OrmLite;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional. An omitted one is sent as SQL NULL rather than a default
        /// such as 0 or "", so the procedure alone decides what NULL means for UserId, DeptId,
        /// Machine or LoggedOutBy.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpLogoutPersonLogins(this IDbConnection dbConnection, int? userId = null, int? deptId = null, string machine = null, string loggedOutBy = null)
        {
            // The cast to DbCommand gives access to DbParameter and DbTransaction. If the
            // provider's IDbCommand is not a DbCommand, it throws InvalidCastException before any
            // parameter is added.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_LogoutPersonLogins";
            cmd.CommandType = CommandType.StoredProcedure;
            // The ambient transaction is read once, here. A transaction started after this method
            // returns is not attached to the command. Any non-null value must also be a
            // DbTransaction, or the cast throws.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The (object) cast lets both branches of the conditional share one type with
            // DBNull.Value. For example, userId 42 is sent as Int32 42, while a null userId is
            // sent as DBNull.Value rather than the 0 that GetValueOrDefault would give.
            cmd.Parameters.Add(cmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // For strings the ?? operator does the null mapping. A null machine becomes
            // DBNull.Value, but an empty string is still sent as an empty string, not NULL.
            cmd.Parameters.Add(cmd.CreateNewParameter("Machine", (object)machine ?? DBNull.Value, ParameterDirection.Input, DbType.String));
            cmd.Parameters.Add(cmd.CreateNewParameter("LoggedOutBy", (object)loggedOutBy ?? DBNull.Value, ParameterDirection.Input, DbType.String));
            // Aggregate starts from an empty string and prefixes every item with ", ", so the text
            // after the colon opens with a stray separator. DBNull prints as an empty string. For
            // example, userId 5 with all other arguments null logs "dbo.sp_LogoutPersonLogins: ,
            // UserId = '5', DeptId = '', Machine = '', LoggedOutBy = ''".
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Nothing has run yet. The same command object, with its parameters and transaction,
            // is exposed both through the statement and through the DbCommand property.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Takes a single optional cutoff, SubStartFrom. Leaving it null passes SQL NULL, and the
        /// procedure then applies its own handling of a missing cutoff.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetLeads(this IDbConnection dbConnection, System.DateTime? subStartFrom = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetLeads";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The value is typed DbType.DateTime, so any DateTime Kind is passed without
            // conversion in this code. A null subStartFrom becomes DBNull.Value, not
            // DateTime.MinValue.
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// The parameter list is identical to SpMarketoGetLeads and only the procedure name
        /// differs. A change to one parameter list may need the same change here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetLeadsWithFinished(this IDbConnection dbConnection, System.DateTime? subStartFrom = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetLeadsWithFinished";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// The three dates are passed exactly as given. Nothing here checks that start precedes end
        /// or that any of them is set, so for example a start later than end reaches the procedure
        /// unchanged.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetTrialActivationsByPeriod(this IDbConnection dbConnection, System.DateTime? subStartFrom = null, System.DateTime? start = null, System.DateTime? end = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetTrialActivationsByPeriod";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // Parameters are added in the order SubStartFrom, Start, End, and the debug log lists
            // them in that order.
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("Start", start.HasValue ? (object)start.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("End", end.HasValue ? (object)end.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Same parameters and null handling as SpMarketoGetTrialActivationsByPeriod, but it
        /// targets the WithFinished variant of the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetTrialActivationsByPeriodWithFinished(this IDbConnection dbConnection, System.DateTime? subStartFrom = null, System.DateTime? start = null, System.DateTime? end = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetTrialActivationsByPeriodWithFinished";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("Start", start.HasValue ? (object)start.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("End", end.HasValue ? (object)end.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Builds the usage query over a period with the same three optional dates as the trial
        /// activation methods. Each null date becomes SQL NULL independently of the others.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetUsageByPeriod(this IDbConnection dbConnection, System.DateTime? subStartFrom = null, System.DateTime? start = null, System.DateTime? end = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetUsageByPeriod";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("Start", start.HasValue ? (object)start.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("End", end.HasValue ? (object)end.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Mirrors SpMarketoGetUsageByPeriod with the WithFinished procedure name. The two
        /// parameter lists are kept identical.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMarketoGetUsageByPeriodWithFinished(this IDbConnection dbConnection, System.DateTime? subStartFrom = null, System.DateTime? start = null, System.DateTime? end = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Marketo_GetUsageByPeriodWithFinished";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("SubStartFrom", subStartFrom.HasValue ? (object)subStartFrom.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("Start", start.HasValue ? (object)start.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            cmd.Parameters.Add(cmd.CreateNewParameter("End", end.HasValue ? (object)end.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// All four arguments are optional, so a call with none of them sends four NULLs. Nothing
        /// here checks that the source and destination field numbers differ or that either is set.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMoveCustomFieldData(this IDbConnection dbConnection, int? projectId = null, string entityCode = null, int? sourceFieldNumber = null, int? destinationFieldNumber = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Move_CustomFieldData";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjectId", projectId.HasValue ? (object)projectId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // A null entityCode is sent as DBNull.Value. An empty entityCode is sent as an empty
            // string.
            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
            cmd.Parameters.Add(cmd.CreateNewParameter("SourceFieldNumber", sourceFieldNumber.HasValue ? (object)sourceFieldNumber.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("DestinationFieldNumber", destinationFieldNumber.HasValue ? (object)destinationFieldNumber.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Takes the same project and entity arguments as SpMoveCustomFieldData, but its field
        /// number parameters are named SourceCustomFieldNbr and DestinationCustomFieldNbr, plus an
        /// UpdateUserId. The names must match the procedure's own parameter names because they are
        /// bound by name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMoveCustomFieldGrids(this IDbConnection dbConnection, int? projectId = null, string entityCode = null, int? sourceCustomFieldNbr = null, int? destinationCustomFieldNbr = null, int? updateUserId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Move_CustomFieldGrids";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjectId", projectId.HasValue ? (object)projectId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
            cmd.Parameters.Add(cmd.CreateNewParameter("SourceCustomFieldNbr", sourceCustomFieldNbr.HasValue ? (object)sourceCustomFieldNbr.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("DestinationCustomFieldNbr", destinationCustomFieldNbr.HasValue ? (object)destinationCustomFieldNbr.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // A null updateUserId is sent as SQL NULL like every other optional argument. Nothing
            // here fills it in from the connection or any session.
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Sends four optional Int32 filters: UserId, ProjId, DeptId and GroupId. Each null filter
        /// becomes SQL NULL on its own, for example userId 7 with everything else null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpMyTaskBoardSummary(this IDbConnection dbConnection, int? userId = null, int? projId = null, int? deptId = null, int? groupId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_MyTaskBoardSummary";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            cmd.Parameters.Add(cmd.CreateNewParameter("GroupId", groupId.HasValue ? (object)groupId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Besides its two inputs, this method adds a retval parameter that the procedure can write
        /// to. After execution the result is read from that parameter on the returned DbCommand,
        /// not from the method's return value.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpPasswordIsInHistory(this IDbConnection dbConnection, int? userId = null, string password = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_PasswordIsInHistory";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // The password is passed exactly as given, as a DbType.String. A null password becomes
            // DBNull.Value.
            cmd.Parameters.Add(cmd.CreateNewParameter("Password", (object)password ?? DBNull.Value, ParameterDirection.Input, DbType.String));
            // retval starts at 0 and uses the InputOutput direction, so the procedure receives 0
            // and may overwrite it. If the procedure never assigns it, 0 is what the caller reads
            // back.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
            // Unlike the other methods, the log line replaces the Password value with "***". The
            // test is an exact, case-sensitive match on the parameter name, so renaming the
            // parameter would put the raw value back in the log. retval is logged as '0' because
            // logging happens before execution.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "Password" ? (object)"***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The wrapper carries the command with retval still unset by the database. Its value
            // changes only once the caller executes the command.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
    }
}
