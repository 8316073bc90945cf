/*
 * Builds, but does not run, a call to the stored procedure dbo.sp_Add_Tasks on an existing
 * connection. Each optional argument becomes one input parameter, with null sent as a database
 * NULL, and an Int32 "retval" parameter is added last. The finished command is written to the
 * debug log and returned inside an OrmLiteStoredProcedureWrapper. Running the command and reading
 * "retval" afterwards are left to the caller, who also takes over the command object.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, so callers name only the columns they want to set and the
        /// rest arrive at the procedure as NULL. For example, SpAddTasks(projId: 5, title:
        /// "Review") sends ProjId = 5 and Title = "Review", and every other parameter, including
        /// all ten Custom fields, goes out as DBNull. Because this is an extension method on
        /// IDbConnection, it must be called on a live connection from the caller.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTasks(this IDbConnection dbConnection, 
			int? projId = null, 
			string taskTypeCode = null, 
			string title = null, 
			DateTime? dateBegin = null, 
			DateTime? dateEnd = null, 
			DateTime? dateDue = null, 
			byte? pctComplete = null, 
			decimal? estHrs = null, 
			decimal? actualHrs = null, 
			decimal? estCost = null, 
			decimal? actualCost = null, 
			string requestedBy = null, 
			int? ownerUserId = null, 
			int? assigneeUserId = null, 
			string priorityCode = null, 
			string statusCode = null, 
			string grouping = null, 
			string subGrouping = null, 
			string keywords = null, 
			int? sortOrder = null, 
			string otherReminderEmails = null, 
			DateTime? dateOtherReminder = null, 
			string description = null, 
			string custom1 = null, 
			string custom2 = null, 
			string custom3 = null, 
			string custom4 = null, 
			string custom5 = null, 
			string custom6 = null, 
			string custom7 = null, 
			string custom8 = null, 
			string custom9 = null, 
			string custom10 = null, 
			string isOnActivityRpt = null, 
			int? updateUserId = null, 
			int? mLSId = null, 
			int? taskUnits = null, 
			string taskDuration = null, 
			string showTimeAs = null, 
			string isRecurring = null, 
			int? firstRecurTaskId = null, 
			string isMeeting = null, 
			int? firstMeetingTaskId = null, 
			int? folderId = null, 
			string outlookId = null, 
			DateTime? estStart = null, 
			DateTime? estFinish = null, 
			DateTime? actStart = null, 
			DateTime? actFinish = null, 
			decimal? estHrsRemaining = null, 
			decimal? actHrs = null) 
        {
            // The cast assumes the provider's command derives from DbCommand; if it does not, this
            // line throws InvalidCastException before any parameter is built.
            var command = (DbCommand)dbConnection.CreateCommand();
            			// With CommandType.StoredProcedure, CommandText holds only the
            			// schema-qualified procedure name. It holds no SQL text, so arguments are
            			// passed only through the Parameters collection.
            			command.CommandText = "dbo.sp_Add_Tasks";
			command.CommandType = CommandType.StoredProcedure;
			// The command joins the shared OrmLite transaction when one is set; otherwise it runs
			// with no explicit transaction. The cast to DbTransaction throws if the stored
			// transaction is some other IDbTransaction type.
			command.Transaction = OrmLiteConfig.TSTransaction != null
            	? (DbTransaction)OrmLiteConfig.TSTransaction
            	: null;
            			// Every input below repeats one pattern: the name without an "@" prefix,
            			// the value or DBNull.Value when the argument is null, direction Input, a
            			// DbType matching the C# type, and size 0. Parameters are added in the
            			// same order as the method's arguments.
            			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ProjId",
				projId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"TaskTypeCode",
				taskTypeCode ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Title",
				title ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"DateBegin",
				dateBegin ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"DateEnd",
				dateEnd ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"DateDue",
				dateDue ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			// DbType.Byte matches the byte? argument, so only values from 0 to 255 can be passed.
			// Any narrower limit is left to the procedure.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"PctComplete",
				pctComplete ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Byte,
				0
			)
		);
			// The decimal inputs give no precision or scale here, only size 0, so any rounding
			// happens at the database side.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"EstHrs",
				estHrs ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ActualHrs",
				actualHrs ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"EstCost",
				estCost ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ActualCost",
				actualCost ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"RequestedBy",
				requestedBy ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// OwnerUserId and AssigneeUserId are plain Int32 ids. Nothing here checks that they
			// refer to existing users.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"OwnerUserId",
				ownerUserId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"AssigneeUserId",
				assigneeUserId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"PriorityCode",
				priorityCode ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"StatusCode",
				statusCode ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Grouping",
				grouping ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"SubGrouping",
				subGrouping ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Keywords",
				keywords ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"SortOrder",
				sortOrder ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"OtherReminderEmails",
				otherReminderEmails ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// DateOtherReminder is sent as DbType.DateTime, so the value goes in the DateTime type
			// of the database provider in use.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"DateOtherReminder",
				dateOtherReminder ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Description",
				description ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// The ten Custom fields go out as free text of unbounded declared size, and no length
			// is checked before the call.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom1",
				custom1 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom2",
				custom2 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom3",
				custom3 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom4",
				custom4 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom5",
				custom5 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom6",
				custom6 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom7",
				custom7 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom8",
				custom8 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom9",
				custom9 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"Custom10",
				custom10 ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// The Is... fields, such as IsOnActivityRpt, IsRecurring and IsMeeting, are taken as
			// strings rather than bools. Whatever text the caller passes is forwarded unchanged.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"IsOnActivityRpt",
				isOnActivityRpt ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"UpdateUserId",
				updateUserId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			// MLSId is forwarded as an Int32 under that exact parameter name.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"MLSId",
				mLSId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"TaskUnits",
				taskUnits ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"TaskDuration",
				taskDuration ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ShowTimeAs",
				showTimeAs ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"IsRecurring",
				isRecurring ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// FirstRecurTaskId is a separate nullable id from IsRecurring, and the two are not
			// checked against each other here.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"FirstRecurTaskId",
				firstRecurTaskId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"IsMeeting",
				isMeeting ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"FirstMeetingTaskId",
				firstMeetingTaskId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"FolderId",
				folderId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Int32,
				0
			)
		);
			// OutlookId is sent as a string, so any identifier text the caller has is passed
			// through as it is.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"OutlookId",
				outlookId ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.String,
				0
			)
		);
			// The four estimated and actual start and finish dates are separate from DateBegin,
			// DateEnd and DateDue above, and all seven are sent independently.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"EstStart",
				estStart ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"EstFinish",
				estFinish ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ActStart",
				actStart ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ActFinish",
				actFinish ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.DateTime,
				0
			)
		);
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"EstHrsRemaining",
				estHrsRemaining ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
			// ActHrs and ActualHrs are two distinct parameters, and each is filled only from its
			// own argument.
			command.Parameters.Add(
			CreateNewParameter(
				command,
				"ActHrs",
				actHrs ?? (object)DBNull.Value,
				ParameterDirection.Input,
				DbType.Decimal,
				0
			)
		);
		// "retval" is seeded with 0 and marked InputOutput, so the procedure can write a value
		// back into it. That value can be read from the parameter only after the caller runs the
		// command; until then it stays 0.
		command.Parameters.Add(
			CreateNewParameter(
				command,
				"retval",
				0,
				ParameterDirection.InputOutput,
				DbType.Int32,
				0
			)
		);
            // Logs the procedure name and every parameter as name = 'value'. The fold starts from
            // an empty string, so the text begins with a stray comma, for example
            // "dbo.sp_Add_Tasks: , ProjId = '5', TaskTypeCode = '', ...". A null argument, being
            // DBNull, shows as ''. All values are written as given, including the description and
            // reminder emails.
            Log.Debug(string.Format("{0}: {1}", command.CommandText, command.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            // The same command object is given to both the statement and the wrapper, so any later
            // change made through one is seen through the other.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }

    }
}
