/*
 * Builds, without running, ADO.NET commands that call two SQL Server stored procedures: one adding
 * a job record with run statistics, one adding a list-manager record. Each extension method
 * creates a command on the caller's connection and enlists it in the ambient OrmLite transaction,
 * if there is one. It then adds one input parameter per argument, turning null into DBNull, plus
 * an in-out "retval" parameter. It logs the command and returns it in a wrapper, so the caller
 * decides when to execute it and reads results from the wrapper.
 */
using System;
using System.Data;
using System.Linq;
using ZALNETIA.Core.Repository;
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ServiceStack.OrmLite.SqlServer;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, so a caller can pass only some of them by name; any argument
        /// left out is sent to the procedure as SQL NULL rather than left out of the call.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddJobs(this IDbConnection dbConnection, string appCode=null, string jobName=null, string routineName=null, string statusCode=null, string freqCode=null, DateTime? dateNextRun=null, DateTime? dateLastRun=null, int? nbrTimesRun=null, int? lastResponseInSecs=null, int? avgResponseInSecs=null, int? nbrTimesInError=null, string lastRunErrorMsg=null, int? nbrMsgsSentLastRun=null, int? nbrMsgsSentToday=null, int? nbrMsgsSentWTD=null, int? nbrMsgsSentMTD=null, int? nbrMsgsSentYTD=null, int? nbrMsgsSentPTD=null)
       {
	       // The cast to DbCommand is needed because the wrapper's statement and the transaction
	       // assignment both work on the DbCommand base class, not on IDbCommand.
	       var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	       
	             cmd.CommandText = @"dbo.sp_Add_Jobs";
            cmd.CommandType = CommandType.StoredProcedure;
	            // The "as" cast gives null when no ambient transaction is set or when it is not a
	            // DbTransaction, and the command then runs outside any transaction.
	            cmd.Transaction = OrmLiteConfig.TSTransaction as System.Data.Common.DbTransaction;
		// For a string, "?? (object)DBNull.Value" sends DBNull when the argument is null and the
		// string otherwise; the cast is needed so both sides of ?? share the type object.
		cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "JobName", jobName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "RoutineName", routineName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "StatusCode", statusCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "FreqCode", freqCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		// For a nullable value, a missing value is sent as DBNull, otherwise the boxed DateTime or
		// int. For example, dateNextRun = null gives DBNull, while 5 for nbrTimesRun below gives a
		// boxed 5.
		cmd.Parameters.Add(CreateNewParameter(cmd, "DateNextRun", dateNextRun.HasValue ? (object)dateNextRun.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "DateLastRun", dateLastRun.HasValue ? (object)dateLastRun.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrTimesRun", nbrTimesRun.HasValue ? (object)nbrTimesRun.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "LastResponseInSecs", lastResponseInSecs.HasValue ? (object)lastResponseInSecs.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "AvgResponseInSecs", avgResponseInSecs.HasValue ? (object)avgResponseInSecs.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrTimesInError", nbrTimesInError.HasValue ? (object)nbrTimesInError.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "LastRunErrorMsg", lastRunErrorMsg ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentLastRun", nbrMsgsSentLastRun.HasValue ? (object)nbrMsgsSentLastRun.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentToday", nbrMsgsSentToday.HasValue ? (object)nbrMsgsSentToday.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentWTD", nbrMsgsSentWTD.HasValue ? (object)nbrMsgsSentWTD.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentMTD", nbrMsgsSentMTD.HasValue ? (object)nbrMsgsSentMTD.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentYTD", nbrMsgsSentYTD.HasValue ? (object)nbrMsgsSentYTD.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "NbrMsgsSentPTD", nbrMsgsSentPTD.HasValue ? (object)nbrMsgsSentPTD.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
	  // This parameter is seeded with 0 and marked InputOutput, so after execution
	  // DbCommand.Parameters["retval"] holds whatever the procedure writes back.
	  cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0 ));
	  
	  // Each parameter is logged as name = 'value' and the pieces are folded from an empty seed,
	  // so the text reads "dbo.sp_Add_Jobs: , AppCode = 'X', JobName = ''…". DBNull prints as an
	  // empty string, which makes a NULL argument look the same as an empty string.
	  Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
	  // The same command object is exposed both raw and wrapped in a statement, so parameter
	  // values stay readable through DbCommand after the statement runs.
	  return new OrmLiteStoredProcedureWrapper 
	  {
	   Statement = new OrmLiteSPStatement(cmd),
	   DbCommand = cmd
	  };
       }
       /// <summary>
       /// Follows the same steps as the job method, but for dbo.sp_Add_ListManager. Of its ten
       /// arguments, groupId and updateUserId are nullable ints and the rest are strings.
       /// </summary>
       public static OrmLiteStoredProcedureWrapper SpAddListManager(this IDbConnection dbConnection, string appCode=null, string listTypeCode=null, string listName=null, string description=null, int? groupId=null, string groupType=null, int? updateUserId=null, string listVisibility=null, string listDataSeparatedBy=null, string userName=null)
       {
	       var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	       
	             cmd.CommandText = @"dbo.sp_Add_ListManager";
            cmd.CommandType = CommandType.StoredProcedure;
	            // The same rule as above applies: with no ambient DbTransaction, the command is
	            // not enlisted.
	            cmd.Transaction = OrmLiteConfig.TSTransaction as System.Data.Common.DbTransaction;
		cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", listTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "ListName", listName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		// A missing groupId becomes DBNull, so the procedure receives NULL instead of 0.
		cmd.Parameters.Add(CreateNewParameter(cmd, "GroupId", groupId.HasValue ? (object)groupId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "GroupType", groupType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "ListVisibility", listVisibility ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "ListDataSeparatedBy", listDataSeparatedBy ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
		cmd.Parameters.Add(CreateNewParameter(cmd, "UserName", userName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0 ));
	  // The return slot is added last, after all input parameters, and is again seeded with 0.
	  cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0 ));
	  
	  // This gives the same comma-led log line as in the job method, listing all eleven
	  // parameters, retval = '0' included.
	  Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
	  // The command is returned unexecuted. Running it, and disposing of it, is left to whoever
	  // holds the wrapper.
	  return new OrmLiteStoredProcedureWrapper 
	  {
	   Statement = new OrmLiteSPStatement(cmd),
	   DbCommand = cmd
	  };
       }
 }
} //ns
