/*
 * Builds, without running, ADO.NET commands for three stored procedures: one adds a task, one a
 * task template item and one a task template. Each extension method follows the same steps. It
 * creates a command from the caller's connection, names the procedure and enlists the command in
 * the shared OrmLiteConfig.TSTransaction when one is set. It then adds one input parameter per
 * argument plus an InputOutput "retval" seeded with 0, logs every parameter at debug level, and
 * returns the command inside an OrmLiteStoredProcedureWrapper. Executing the command, reading
 * retval and disposing the command are left to the caller.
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
        /// <summary>
        /// Prepares a call to dbo.sp_Add_Tasks_psOutlookSync with 47 inputs. Every argument
        /// defaults to null, so a caller can pass only the named arguments it has, and the rest
        /// reach the procedure as database NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTasksPsOutlookSync(this IDbConnection dbConnection, int? projId = null, string taskTypeCode = null, string title = null, DateTime? dateBegin = null, DateTime? dateEnd = null, DateTime? dateDue = null, byte? pctComplete = null, decimal? estHrs = null, decimal? actualHrs = null, decimal? estCost = null, decimal? actualCost = null, string requestedBy = null, int? ownerUserId = null, int? assigneeUserId = null, string priorityCode = null, string statusCode = null, string grouping = null, string subGrouping = null, string keywords = null, int? sortOrder = null, string otherReminderEmails = null, DateTime? dateOtherReminder = null, string description = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, string isOnActivityRpt = null, int? updateUserId = null, DateTime? dateCreated = null, DateTime? dateUpdated = null, int? mLSId = null, int?taskUnits = null, string taskDuration = null, string showTimeAs = null, string isRecurring = null, int? firstRecurTaskId = null, string isMeeting = null, int? firstMeetingTaskId = null, int? folderId = null, string outlookId = null)
        {
			// The cast throws InvalidCastException if the provider's command is not a DbCommand.
			// The typed cmd is what the DbParameter logging and the returned wrapper work with.
			var cmd  = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			// CommandType.StoredProcedure makes the provider call the procedure by this name
			// instead of parsing SQL, so the name, including its dbo schema, must match the
			// database exactly.
			cmd.CommandText = @"dbo.sp_Add_Tasks_psOutlookSync";
            cmd.CommandType = CommandType.StoredProcedure;
            // When TSTransaction is set, the command joins that shared transaction and commits or
            // rolls back with the caller's other work. A command left without it on a connection
            // with an open local transaction is rejected by providers such as SqlClient. The
            // stored object must be a DbTransaction, or the cast throws.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // Each nullable argument is boxed, and null is replaced by DBNull.Value. ADO.NET
            // treats a parameter whose Value is null as not supplied, while DBNull.Value sends SQL
            // NULL. For example, projId = null goes out as NULL and projId = 7 goes out as 7.
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskTypeCode", (object)taskTypeCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Title", (object)title ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateBegin", (object)dateBegin ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateEnd", (object)dateEnd ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateDue", (object)dateDue ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			// PctComplete is sent as DbType.Byte, so its C# type limits it to 0–255. Nothing here
			// checks that it is a 0–100 percentage.
			cmd.Parameters.Add(cmd.CreateNewParameter("PctComplete", (object)pctComplete ?? DBNull.Value, ParameterDirection.Input, DbType.Byte, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("EstHrs", (object)estHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("ActualHrs", (object)actualHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("EstCost", (object)estCost ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("ActualCost", (object)actualCost ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("RequestedBy", (object)requestedBy ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("OwnerUserId", (object)ownerUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("AssigneeUserId", (object)assigneeUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("PriorityCode", (object)priorityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("StatusCode", (object)statusCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Grouping", (object)grouping ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("SubGrouping", (object)subGrouping ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Keywords", (object)keywords ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("SortOrder", (object)sortOrder ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("OtherReminderEmails", (object)otherReminderEmails ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateOtherReminder", (object)dateOtherReminder ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom1", (object)custom1 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom2", (object)custom2 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom3", (object)custom3 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom4", (object)custom4 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom5", (object)custom5 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom6", (object)custom6 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom7", (object)custom7 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom8", (object)custom8 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom9", (object)custom9 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom10", (object)custom10 ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// IsOnActivityRpt, like IsRecurring and IsMeeting below, is sent as a string rather
			// than a bool, so the caller must supply whatever flag text the procedure expects.
			cmd.Parameters.Add(cmd.CreateNewParameter("IsOnActivityRpt", (object)isOnActivityRpt ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateCreated", (object)dateCreated ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateUpdated", (object)dateUpdated ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("MLSId", (object)mLSId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskUnits", (object)taskUnits ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskDuration", (object)taskDuration ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("ShowTimeAs", (object)showTimeAs ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsRecurring", (object)isRecurring ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("FirstRecurTaskId", (object)firstRecurTaskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsMeeting", (object)isMeeting ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("FirstMeetingTaskId", (object)firstMeetingTaskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("FolderId", (object)folderId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("OutlookId", (object)outlookId ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			//out params
            
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			
			// Writes the procedure name followed by "Name = 'value'" for each parameter, including
			// retval, which still shows 0 because nothing has run. Aggregate starts from an empty
			// string, so the list opens with ", ". DBNull values print as empty quotes, so title
			// "Call" with dateDue null gives "Title = 'Call'" and "DateDue = ''". The whole string
			// is built before Log.Debug receives it.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			
			// Returns the command unexecuted; the same cmd goes into both Statement and DbCommand.
			// After the caller runs it, the retval value can be read back from cmd.Parameters.
			// Nothing here disposes the command.
			return new OrmLiteStoredProcedureWrapper
			{
			    Statement = new OrmLiteSPStatement(cmd),
			    DbCommand = cmd
			};
        }

		/// <summary>
		/// Prepares a call that adds one template item. Seq and predecessor are passed through as
		/// plain Int32 values, with no check here that they are ordered or refer to an existing
		/// item.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTaskTemplateItems(this IDbConnection dbConnection, int? taskTemplateId = null, string taskTemplateItemName = null, int? seq = null, decimal? estHrs = null, int? predecessor = null, int? updateUserId = null)
        {
			var cmd  = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = @"dbo.sp_Add_TaskTemplateItems";
            cmd.CommandType = CommandType.StoredProcedure;
            // Running several of these commands under one TSTransaction lets them commit or roll
            // back together.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("TaskTemplateId", (object)taskTemplateId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskTemplateItemName", (object)taskTemplateItemName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Seq", (object)seq ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("EstHrs", (object)estHrs ?? DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Predecessor", (object)predecessor ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			//out params
            
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			
			// Uses the same log format. With only the first three arguments given, the line reads
			// "dbo.sp_Add_TaskTemplateItems: , TaskTemplateId = '3', TaskTemplateItemName =
			// 'Draft', Seq = '1', EstHrs = '', Predecessor = '', UpdateUserId = '', retval = '0'".
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			
			// As with the task call, the caller executes the wrapped command and reads retval from
			// it afterwards.
			return new OrmLiteStoredProcedureWrapper
			{
			    Statement = new OrmLiteSPStatement(cmd),
			    DbCommand = cmd
			};
        }

		/// <summary>
		/// Prepares dbo.sp_Add_TaskTemplates. Nothing here requires projId or deptId, so both may
		/// be sent as NULL together.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddTaskTemplates(this IDbConnection dbConnection, int? projId = null, int? deptId = null, string taskTemplateName = null, string description = null, string isPublic = null, int? updateUserId = null)
        {
			var cmd  = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = @"dbo.sp_Add_TaskTemplates";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskTemplateName", (object)taskTemplateName ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("Description", (object)description ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// IsPublic is a string, so the caller passes the exact flag text the procedure
			// expects; null is sent as NULL.
			cmd.Parameters.Add(cmd.CreateNewParameter("IsPublic", (object)isPublic ?? DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			//out params
            
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			
			// Logs this template call in the same format, ending with retval = '0'.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			
			// The wrapper is the caller's only handle to the command. Retval holds the procedure's
			// value only after the caller has executed it.
			return new OrmLiteStoredProcedureWrapper
			{
			    Statement = new OrmLiteSPStatement(cmd),
			    DbCommand = cmd
			};
        }
    }
}
