/*
 * Extension methods on IDbConnection that each prepare a call to one stored procedure in the dbo
 * schema but do not run it. Each method creates a command from the connection and attaches the
 * ambient OrmLite transaction if one is set. It then adds one input parameter per argument, with
 * null sent as database NULL, and appends an input-output integer named retval. Finally it writes
 * the procedure name and every parameter value to the debug log and returns the command together
 * with an OrmLite statement built over it. The only shared state read is
 * OrmLiteConfig.TSTransaction, so it must be set before one of these methods is called if the
 * command is to join that transaction.
 */
using System;
using System.Data;
using System.Linq;
using System.Data.Common;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
        /// <summary>
        /// All 43 arguments after the connection default to null, so a caller can name only the
        /// ones it sets. Every one is still added as a parameter, with omitted ones sent as NULL,
        /// giving 44 parameters once retval is counted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddBugs (this IDbConnection dbConnection
            , string title = null
            , int? projId = null
            , string statusCode = null
            , string severityCode = null
            , string priorityCode = null
            , string softwareVersionCode = null
            , string howFoundCode = null
            , string moduleCode = null
            , string functionalAreaCode = null
            , string issueCode = null
            , int? assignedTo = null
            , int? openedBy = null
            , string description = null
            , string stepsToRepro = null
            , string expectedResults = null
            , string resolutionCode = null
            , string resolution = null
            , string custom1 = null
            , string custom2 = null
            , string custom3 = null
            , string custom4 = null
            , string custom5 = null
            , string custom6 = null
            , string custom7 = null
            , string custom8 = null
            , string custom9 = null
            , string custom10 = null
            , int? updateUserId = null
            , int? originalId = null
            , int? ownerUserId = null
            , string typeCode = null
            , string originCode = null
            , int? testCaseId = null
            , int? folderId = null
            , decimal? estHrs = null
            , DateTime? estStart = null
            , DateTime? estFinish = null
            , byte? pctComplete = null
            , decimal? actHrs = null
            , DateTime? actStart = null
            , DateTime? actFinish = null
            , decimal? estHrsRemaining = null
            , string actualResults = null) 
        {
            // The cast throws InvalidCastException if the provider's command type does not derive
            // from DbCommand.
            var cmd = (DbCommand)dbConnection.CreateCommand();
			// With CommandType.StoredProcedure the text is only the schema-qualified procedure
			// name; the parameter list comes from the Parameters collection, not from this string.
			cmd.CommandText = "dbo.sp_Add_Bugs";
			cmd.CommandType = CommandType.StoredProcedure;
			// When TSTransaction is set it is cast to DbTransaction, which throws if it is some
			// other IDbTransaction. Otherwise the command gets no transaction and runs on the
			// connection alone.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (DbTransaction) OrmLiteConfig.TSTransaction 
                : null;
                
            // Add parameters
            cmd.Parameters.Add(cmd.CreateNewParameter("Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // The cast to object makes both sides of ?? the same type. For example, projId = 7
            // yields a boxed 7, while projId = null yields DBNull.Value, the ADO.NET marker for a
            // database NULL.
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("StatusCode", statusCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("SeverityCode", severityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("PriorityCode", priorityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("SoftwareVersionCode", softwareVersionCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("HowFoundCode", howFoundCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ModuleCode", moduleCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FunctionalAreaCode", functionalAreaCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IssueCode", issueCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // Integer ids such as AssignedTo and OpenedBy use DbType.Int32, matching the int?
            // argument, so any int value passes through without conversion.
            cmd.Parameters.Add(cmd.CreateNewParameter("AssignedTo", assignedTo ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OpenedBy", openedBy ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("StepsToRepro", stepsToRepro ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ExpectedResults", expectedResults ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ResolutionCode", resolutionCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Resolution", resolution ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom1", custom1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom2", custom2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom3", custom3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom4", custom4 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom5", custom5 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom6", custom6 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom7", custom7 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom8", custom8 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom9", custom9 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom10", custom10 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OriginalId", originalId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OwnerUserId", ownerUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("TypeCode", typeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OriginCode", originCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("TestCaseId", testCaseId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FolderId", folderId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Decimal parameters get size 0 and no precision or scale here, so how digits are kept
            // is left to the provider and the procedure's declared type.
            cmd.Parameters.Add(cmd.CreateNewParameter("EstHrs", estHrs ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstStart", estStart ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstFinish", estFinish ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            // The byte? type limits PctComplete to 0–255 before it reaches the database; nothing
            // here checks for a 0–100 range.
            cmd.Parameters.Add(cmd.CreateNewParameter("PctComplete", pctComplete ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Byte, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActHrs", actHrs ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActStart", actStart ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActFinish", actFinish ?? (object)DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstHrsRemaining", estHrsRemaining ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActualResults", actualResults ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            
            // retval starts at 0 and is InputOutput, so the procedure receives 0 and may write a
            // value back. After execution that value is read from this parameter through the
            // returned DbCommand. Because it is added last, it is also the last entry in the log
            // line.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // The interpolated string is built before Log.Debug is called, so the projection and
            // Aggregate run on every call whatever the log level. Aggregate's empty seed puts ", "
            // before each item, so the text always reads "name: , first = '…', …". DBNull.Value
            // prints as an empty string between the quotes.
            Log.Debug(
                $"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Statement and DbCommand refer to the same command object, so the parameters and
            // transaction set above apply whichever member the caller uses. Nothing here disposes
            // the command, so it stays alive through the returned wrapper.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        
        /// <summary>
        /// Six optional arguments, each sent as NULL when omitted. isDisplayed is a string sent as
        /// DbType.String, so whatever text the caller passes reaches the procedure unchanged.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddBulletins (this IDbConnection dbConnection
            , string appCode = null
            , string groupType = null
            , int? groupId = null
            , string description = null
            , string isDisplayed = null
            , int? updateUserId = null) 
        {
            // Same steps as SpAddBugs: command, transaction, input parameters, retval, log,
            // wrapper. Only the procedure name and the parameter set differ.
            var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Bulletins";
			cmd.CommandType = CommandType.StoredProcedure;
			// The same transaction rule applies here: TSTransaction is read at call time, so a
			// transaction begun after this method returns is not attached to the command.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (DbTransaction) OrmLiteConfig.TSTransaction 
                : null;
                
            // Add parameters
            cmd.Parameters.Add(cmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("GroupType", groupType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // GroupId is the only numeric input among these parameters; passing 0 sends a real 0,
            // not NULL, because only null maps to DBNull.Value.
            cmd.Parameters.Add(cmd.CreateNewParameter("GroupId", groupId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IsDisplayed", isDisplayed ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            
            // retval follows the same rule as in SpAddBugs: it is sent as 0 and read back from the
            // parameter after execution.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // For this method the log line has seven entries, the six inputs followed by retval.
            Log.Debug(
                $"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The caller receives the wrapper unexecuted and decides when and how to run it.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        
        /// <summary>
        /// Five optional arguments. SecurityGroupId and UpdateUserId are sent as Int32, and the
        /// three level and type values as strings.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddCalendarDelegations (this IDbConnection dbConnection
            , int? securityGroupId = null
            , string projectLevel = null
            , string accessLevel = null
            , string typeCode = null
            , int? updateUserId = null) 
        {
            // Builds the command from the given connection, so it runs on whatever connection the
            // caller supplies, in its current state.
            var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_CalendarDelegations";
			cmd.CommandType = CommandType.StoredProcedure;
			// Same ambient-transaction rule as the other methods: a cast when TSTransaction is
			// set, otherwise no transaction.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (DbTransaction) OrmLiteConfig.TSTransaction 
                : null;
                
            // Add parameters
            cmd.Parameters.Add(cmd.CreateNewParameter("SecurityGroupId", securityGroupId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // ProjectLevel, AccessLevel and TypeCode are plain strings with size 0, so their
            // length is not limited on the client side.
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjectLevel", projectLevel ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("AccessLevel", accessLevel ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("TypeCode", typeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            
            // retval again goes last with an initial value of 0.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // The log line lists the five inputs and then retval, in the order they were added.
            Log.Debug(
                $"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Returns one command shared by the wrapper's two members.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        
        /// <summary>
        /// Five optional arguments. CalendarId and UpdateUserId are integers, while ColName,
        /// ColCaption and IsDisplayed are sent as strings.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddCalendarFields (this IDbConnection dbConnection
            , int? calendarId = null
            , string colName = null
            , string colCaption = null
            , string isDisplayed = null
            , int? updateUserId = null) 
        {
            // Same preparation as the other methods, now for dbo.sp_Add_CalendarFields.
            var cmd = (DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_CalendarFields";
			cmd.CommandType = CommandType.StoredProcedure;
			// A command created while TSTransaction is null keeps a null Transaction even if one
			// is set later.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (DbTransaction) OrmLiteConfig.TSTransaction 
                : null;
                
            // Add parameters
            cmd.Parameters.Add(cmd.CreateNewParameter("CalendarId", calendarId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // An empty string is not turned into NULL: "" is sent as an empty string, because only
            // null is replaced by DBNull.Value.
            cmd.Parameters.Add(cmd.CreateNewParameter("ColName", colName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ColCaption", colCaption ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IsDisplayed", isDisplayed ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            
            // retval is declared InputOutput rather than ReturnValue, so it is passed to the
            // procedure by name like the inputs above.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Worked example: calling with calendarId = 5 and nothing else logs
            // "dbo.sp_Add_CalendarFields: , CalendarId = '5', ColName = '', ColCaption = '',
            // IsDisplayed = '', UpdateUserId = '', retval = '0'".
            Log.Debug(
                $"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // As in the other methods, the command is returned unexecuted and undisposed, with its
            // parameters ready for the caller to run and read back.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        
	}
}
