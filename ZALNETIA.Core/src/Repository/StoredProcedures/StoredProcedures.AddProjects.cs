/*
 * Builds, but does not run, ADO.NET commands for two stored procedures that add a project plan
 * task and a project. Each extension method creates a command on the caller's connection and joins
 * it to the transaction in OrmLiteConfig.TSTransaction when one is set. It then binds every
 * argument as a named input, with null sent as DBNull, and appends an InputOutput "retval" seeded
 * with 0. The command is logged at debug level and returned wrapped for the caller to execute.
 * Beyond that static transaction and the Log logger, the methods share no state, and neither opens
 * the connection.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ServiceStack.Text;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Binds 40 input parameters plus retval, in the order listed, for
        /// dbo.sp_Add_ProjectPlanTasks. Every argument is optional and defaults to null, so a
        /// caller can pass only named arguments; each omitted one reaches the procedure as SQL
        /// NULL, not as a column default chosen here. Flag-like values such as isParent,
        /// isExpanded, isBillable and isEstFinishOverriden travel as strings, and any encoding of
        /// true or false is left to the caller and the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddProjectPlanTasks(this IDbConnection dbConnection,string taskName = null, int? projPlanId = null, int? indent = null, string isParent = null, string isExpanded = null, int? seqNum = null, string predNum = null, DateTime? estStart = null, DateTime? estFinish = null, decimal? estHrs = null, decimal? estCostInt = null, decimal? estCostExt = null, DateTime? actStart = null, DateTime? actFinish = null, decimal? actHrs = null, decimal? actCostInt = null, decimal? actCostExt = null,string requestedBy = null, int? assigneeUserId = null, string priorityCode = null, byte? pctComplete = null, string description = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? updateUserId = null, int? originalId = null, int? importId = null, string isBillable = null, decimal? estHrsRemaining = null, string linkedItemCode=null, int? linkedItemId=null,string isEstFinishOverriden=null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            // With CommandType.StoredProcedure the text is only the procedure name, and each
            // argument is matched by parameter name, not by position in the text.
            dbCmd.CommandText = "dbo.sp_Add_ProjectPlanTasks";
            dbCmd.CommandType = CommandType.StoredProcedure;

            // Joining the shared transaction makes the insert commit or roll back with the rest of
            // that unit of work; when TSTransaction is null the command runs without one. A stored
            // transaction that is not a DbTransaction fails this cast.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // For strings, the (object) cast gives both sides of ?? one type. A null string
            // becomes DBNull, while an empty string stays "" and is not turned into NULL.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("TaskName", taskName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            // A nullable value type boxes to null when it has no value, so ?? picks DBNull. For
            // example, projPlanId = 7 binds a boxed 7, and projPlanId = null binds DBNull.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjPlanId", (object)projPlanId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Indent", (object)indent ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsParent", isParent ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsExpanded", isExpanded ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("SeqNum", (object)seqNum ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("PredNum", predNum ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstStart", (object)estStart ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstFinish", (object)estFinish ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstHrs", (object)estHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstCostInt", (object)estCostInt ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstCostExt", (object)estCostExt ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActStart", (object)actStart ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActFinish", (object)actFinish ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActHrs", (object)actHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActCostInt", (object)actCostInt ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActCostExt", (object)actCostExt ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("RequestedBy", requestedBy ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AssigneeUserId", (object)assigneeUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("PriorityCode", priorityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            // pctComplete is a byte, so it can only hold 0 to 255; nothing here limits it to a
            // percentage range.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("PctComplete", (object)pctComplete ?? DBNull.Value, ParameterDirection.Input, DbType.Byte ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom1", custom1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom2", custom2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom3", custom3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom4", custom4 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom5", custom5 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom6", custom6 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom7", custom7 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom8", custom8 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom9", custom9 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom10", custom10 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("OriginalId", (object)originalId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ImportId", (object)importId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsBillable", isBillable ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstHrsRemaining", (object)estHrsRemaining ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            // These three linked-item and override parameters follow the same null-to-DBNull rule
            // as the others.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("LinkedItemCode", linkedItemCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("LinkedItemId", (object)linkedItemId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsEstFinishOverriden", isEstFinishOverriden ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));

            // retval is bound by name like every other parameter, starting at 0. Because its
            // direction is InputOutput rather than ReturnValue, any result the procedure writes
            // must be read from this parameter in dbCmd.Parameters after the caller executes the
            // command.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            // The interpolated text is built on every call, before Log.Debug runs, and lists each
            // parameter as Name = 'value'. Aggregate starts from an empty string, so the list
            // after the colon begins with ", ", as in "dbo.sp_Add_ProjectPlanTasks: , TaskName =
            // 'Design', ProjPlanId = ''". A DBNull value prints as '' because its ToString is
            // empty, so a null argument and an empty string look the same in the log.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The command is handed back unexecuted, with the same DbCommand exposed both raw and
            // through OrmLiteSPStatement. Nothing here disposes it, so executing it, reading
            // retval and disposing it fall to the caller.
            return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }
        /// <summary>
        /// Binds 23 input parameters plus retval for dbo.sp_Add_Projects, following the same
        /// pattern as SpAddProjectPlanTasks. Omitted arguments become SQL NULL, and isAutoCalc and
        /// isActive are passed as strings.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddProjects(this IDbConnection dbConnection,int? deptId = null,string projName = null,int? updateUserId = null,DateTime? dateBeginScheduled = null,DateTime? dateBeginActual = null,DateTime? dateEndScheduled = null,DateTime? dateEndActual = null,decimal? estHrs = null,decimal? actualHrs = null,decimal? estCost = null,decimal? actualCost = null,string isAutoCalc = null,string isActive = null,string custom1 = null,string custom2 = null,string custom3 = null,string custom4 = null,string custom5 = null,string custom6 = null,string custom7 = null,string custom8 = null,string custom9 = null,string custom10 = null)
        {
            var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_Projects";
            dbCmd.CommandType = CommandType.StoredProcedure;

            // Shares the ambient transaction so a project added with its tasks commits or rolls
            // back as one unit, as long as both commands run before it completes.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A null deptId boxes to null and is sent as DBNull; deptId = 3 binds a boxed 3.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjName", projName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32 ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateBeginScheduled", (object)dateBeginScheduled ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateBeginActual", (object)dateBeginActual ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateEndScheduled", (object)dateEndScheduled ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DateEndActual", (object)dateEndActual ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstHrs", (object)estHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActualHrs", (object)actualHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EstCost", (object)estCost ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ActualCost", (object)actualCost ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal ));
            // The flag strings are passed through unchanged, so an empty string reaches the
            // procedure as "" rather than NULL.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsAutoCalc", isAutoCalc ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsActive", isActive ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom1", custom1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom2", custom2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom3", custom3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom4", custom4 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom5", custom5 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom6", custom6 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom7", custom7 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom8", custom8 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom9", custom9 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Custom10", custom10 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String ));

            // As in the task method, the procedure's result is read from this InputOutput
            // parameter after execution; it does not come from the command's return code.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            // Produces the same comma-led name and value list, so a null date such as
            // DateEndActual appears as ''.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Returns the unexecuted command for the caller to run and dispose.
            return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }
    }
}
