/*
 * Builds, without running them, ADO.NET commands for a family of delete stored procedures, one
 * extension method on IDbConnection per procedure. Each method follows the same path: create a
 * command from the connection, name the procedure, mark it as a stored procedure, attach the
 * ambient OrmLite transaction if one is set, add named input parameters (null becomes
 * DBNull.Value), log the call at debug level, and hand back a wrapper. The only shared state is
 * OrmLiteConfig.TSTransaction, read at build time. A transaction must therefore already be open
 * when a method is called for the command to join it.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{

    using ServiceStack.OrmLite;
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using DbType = System.Data.DbType;
    using ParameterDirection = System.Data.ParameterDirection;


    public static partial class StoredProcedures
    {

        /// <summary>
        /// Prepares dbo.sp_Delete_ReportRunsParams with a single Int32 RunParamsId input; omitting
        /// the argument sends SQL NULL rather than leaving the parameter out.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteReportRunsParams(this IDbConnection dbConnection, int? runParamsId = null)
        {
            // CreateCommand returns IDbCommand; the cast to DbCommand lets the method set a
            // DbTransaction and read parameters as DbParameter for logging. It throws
            // InvalidCastException if the provider's command type does not derive from DbCommand.
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_ReportRunsParams";
            // With StoredProcedure the provider treats CommandText as a procedure name and passes
            // the parameters by name, not as inline SQL text.
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Whatever TSTransaction holds is cast to DbTransaction, so a non-DbTransaction value
            // would throw here. A null leaves the command outside any transaction. Because it is
            // read now, a transaction begun after this call is not picked up.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // Boxing a null int? yields null, so ?? substitutes DBNull.Value and the procedure
            // receives SQL NULL; runParamsId = 5 is sent as the boxed 5.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RunParamsId", (object)runParamsId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // The seed is string.Empty, so each entry is prefixed with ", " and the text starts
            // with a comma, e.g. "dbo.sp_Delete_ReportRunsParams: , RunParamsId = '5'". DBNull
            // prints as empty, so a null id logs as RunParamsId = ''. The string is built on every
            // call, whatever the log level.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command is not disposed here. The caller gets both the statement and the raw
            // command and owns running and disposing them.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_Reports with one Int32 RptId input, built the same way as
        /// SpDeleteReportRunsParams.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteReports(this IDbConnection dbConnection, int? rptId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Reports";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // rptId = 7 is sent as 7; no argument sends DBNull.Value, and the log then reads RptId
            // = ''.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "RptId", (object)rptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_ScheduledEvents with one Int32 ScheduledEventId input. It joins
        /// TSTransaction only if one exists at call time.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteScheduledEvents(this IDbConnection dbConnection, int? scheduledEventId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_ScheduledEvents";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ScheduledEventId", (object)scheduledEventId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SCMChangeListFiles with three Int32 inputs. Each is optional on
        /// its own, so any mix of them can be sent as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSCMChangeListFiles(this IDbConnection dbConnection, int? changeListFileId = null, int? projId = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SCMChangeListFiles";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // Parameters are added in declaration order, ChangeListFileId, ProjId, UpdateUserId,
            // which is also the order they appear in the log.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ChangeListFileId", (object)changeListFileId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // For changeListFileId = 3, projId = 12, updateUserId omitted, the log reads
            // "dbo.sp_Delete_SCMChangeListFiles: , ChangeListFileId = '3', ProjId = '12',
            // UpdateUserId = ''".
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SCMChangeLists. The parameter list matches
        /// SpDeleteSCMChangeListFiles except that the first input is ChangeListId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSCMChangeLists(this IDbConnection dbConnection, int? changeListId = null, int? projId = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SCMChangeLists";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // Each nullable argument is converted separately, so passing only changeListId still
            // sends ProjId and UpdateUserId as NULL.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ChangeListId", (object)changeListId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SecurityGroupPrivs with Int32 SecurityGroupPrivId and
        /// UpdateUserId inputs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSecurityGroupPrivs(this IDbConnection dbConnection, int? securityGroupPrivId = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SecurityGroupPrivs";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SecurityGroupPrivId", (object)securityGroupPrivId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SecurityGroups with one Int32 SecurityGroupId input. The command
        /// is returned unexecuted, so nothing is deleted until the caller runs it.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSecurityGroups(this IDbConnection dbConnection, int? securityGroupId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SecurityGroups";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SecurityGroupId", (object)securityGroupId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_Sorts with one Int32 SortId input, built the same way as the
        /// other single-key methods.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSorts(this IDbConnection dbConnection, int? sortId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Sorts";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SortId", (object)sortId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SupportManagerBinaryProperty with Int32 ManagerId,
        /// IndexOfProperty and UpdateUserId inputs. Unlike SpDeleteSupportManagerProperties, it has
        /// no PropertyName.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSupportManagerBinaryProperty(this IDbConnection dbConnection, int? managerId = null, int? indexOfProperty = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SupportManagerBinaryProperty";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ManagerId", (object)managerId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "IndexOfProperty", (object)indexOfProperty ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SupportManagerProperties. It is the only method here with a
        /// non-integer input: PropertyName is sent as DbType.String.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSupportManagerProperties(this IDbConnection dbConnection, int? managerId = null, string propertyName = null, int? indexOfProperty = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SupportManagerProperties";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ManagerId", (object)managerId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The ?? only replaces null, so propertyName = null is sent as DBNull.Value while ""
            // is sent as an empty string. The procedure can tell the two apart.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PropertyName", (object)propertyName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "IndexOfProperty", (object)indexOfProperty ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // The log cannot tell them apart: both null and "" for PropertyName print as
            // PropertyName = ''.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_SupportManagers with Int32 ManagerId and UpdateUserId inputs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteSupportManagers(this IDbConnection dbConnection, int? managerId = null, int? updateUserId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_SupportManagers";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // ManagerId is added before UpdateUserId; both become NULL when omitted.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ManagerId", (object)managerId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_TaskCosts with one Int32 TaskCostId input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteTaskCosts(this IDbConnection dbConnection, int? taskCostId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_TaskCosts";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TaskCostId", (object)taskCostId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_Tasks with one Int32 TaskId input. It shares the parameter name
        /// with SpDeleteTasksPsOutlookSync but targets a different procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteTasks(this IDbConnection dbConnection, int? taskId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Tasks";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TaskId", (object)taskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }


        /// <summary>
        /// Prepares dbo.sp_Delete_Tasks_psOutlookSync, taking the same TaskId shape as
        /// SpDeleteTasks. Building one of the two commands does not build or run the other.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteTasksPsOutlookSync(this IDbConnection dbConnection, int? taskId = null)
        {
            DbCommand dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Delete_Tasks_psOutlookSync";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : (DbTransaction)null;
            // taskId = 42 is sent as 42 and logged as TaskId = '42'; omitting it sends
            // DBNull.Value.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TaskId", (object)taskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCommand), DbCommand = dbCommand };
        }
    }

}
