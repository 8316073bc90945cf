/*
 * Builds, but does not run, stored-procedure commands as extension methods on an open
 * IDbConnection. Each method creates a DbCommand of type StoredProcedure and joins the OrmLite
 * static transaction when one is set. It then adds one parameter per argument, writes the full
 * parameter list to the debug log and returns the command inside an OrmLiteStoredProcedureWrapper.
 * The caller runs the command through that wrapper. Three of the four commands also carry an
 * in/out "retval" parameter whose value can be read back from the returned DbCommand afterwards.
 */
using System;
using System.Linq;
using System.Transactions;
using System.Collections.Concurrent;
using System.ComponentModel.DataAnnotations;
using System.Data;
using ServiceStack.Logging;
using ServiceStack.Data;
using ServiceStack.Text;
using ServiceStack.VirtualPath;
using ServiceStack.OrmLite;
using ServiceStack.OrmLite.Dapper;
namespace ZALNETIA.Core.Repository.StoredProcedures {
public static partial class StoredProcedures 
{
        /**
    * <Summary>	Sp add person grouping items.	</Summary>
    **/
public static OrmLiteStoredProcedureWrapper   SpAddPersonGroupingItems(this IDbConnection dbConnection, int? personGroupingId = null
, string groupType = null
, string dBFieldName = null
)
{
    // The command is cast to DbCommand so the CreateNewParameter extension and the typed
    // DbTransaction property can be used; a provider whose commands are not DbCommand makes this
    // cast throw InvalidCastException.
    var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	dbCmd.CommandText="dbo.sp_Add_PersonGroupingItems";
    dbCmd.CommandType= CommandType.StoredProcedure;
    // When OrmLiteConfig.TSTransaction holds a transaction, the command is attached to it so the
    // procedure commits or rolls back with the surrounding work; when it is null the command runs
    // with no transaction set.
    if(ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null)
		dbCmd.Transaction=(System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;
	// A missing nullable argument is sent as DBNull, so the procedure receives an explicit NULL
	// rather than the parameter being left out.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("PersonGroupingId",personGroupingId.HasValue?(object)personGroupingId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	// The cast to object lets ?? choose between a string and DBNull; an empty string is sent as an
	// empty string, and only null becomes NULL.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("GroupType",(object)groupType??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DBFieldName",(object)dBFieldName??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	// retval starts at 0 and is InputOutput, so after execution the value written back by the
	// procedure can be read from the parameter collection of the returned DbCommand.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput,DbType.Int32));

	// Aggregate starts from an empty string, so the logged text opens with a comma; for example,
	// with only groupType "A" set it reads "dbo.sp_Add_PersonGroupingItems: , PersonGroupingId =
	// '', GroupType = 'A', DBFieldName = '', retval = '0'", because DBNull prints as empty.
	Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
    // The wrapper holds the same command twice, once inside OrmLiteSPStatement for execution and
    // once directly so its parameters stay reachable after the call.
    return new OrmLiteStoredProcedureWrapper{ 
		Statement = new OrmLiteSPStatement(dbCmd),
		DbCommand = dbCmd
	};
}

        /**
      	 * <Summary>	Sp Add Person groupings.	</Summary>
           **/
public static OrmLiteStoredProcedureWrapper   SpAddPersonGroupings(this IDbConnection dbConnection, int? userId = null
, int? projId = null
, string formName = null
)
{
    var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	dbCmd.CommandText="dbo.sp_Add_PersonGroupings";
    dbCmd.CommandType= CommandType.StoredProcedure;
    if(ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null)
		dbCmd.Transaction=(System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;
	// UserId and ProjId follow the same null-to-DBNull rule, so calling with no arguments sends
	// NULL for every input.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId",userId.HasValue?(object)userId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId",projId.HasValue?(object)projId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FormName",(object)formName??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval",  0, ParameterDirection.InputOutput,DbType.Int32));

	Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
    return new OrmLiteStoredProcedureWrapper{ 
		Statement = new OrmLiteSPStatement(dbCmd),
		DbCommand = dbCmd
	};
}
        /**
      	 * <Summary>	Sp Add Person logins.	</Summary>
           **/
public static OrmLiteStoredProcedureWrapper   SpAddPersonLogins(this IDbConnection dbConnection, int? userId = null
, int? deptId = null
, string machine = null
, string isLockedOut = null
, int? nbrConcurrentUsersLoggedIn = null
, string sessionId = null
, int? sessionIdleTimeout = null
, int? autoRestore = null
)
{
    var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	dbCmd.CommandText="dbo.sp_Add_PersonLogins";
    dbCmd.CommandType= CommandType.StoredProcedure;
    if(ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null)
		dbCmd.Transaction=(System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId",userId.HasValue?(object)userId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId",deptId.HasValue?(object)deptId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Machine",(object)machine??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	// IsLockedOut is passed as a string, not a bool, so the caller supplies whatever text form the
	// procedure expects.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsLockedOut",(object)isLockedOut??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("NbrConcurrentUsersLoggedIn",nbrConcurrentUsersLoggedIn.HasValue?(object)nbrConcurrentUsersLoggedIn:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("SessionId",(object)sessionId??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("SessionIdleTimeout",sessionIdleTimeout.HasValue?(object)sessionIdleTimeout:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AutoRestore",autoRestore.HasValue?(object)autoRestore:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("retval",  0, ParameterDirection.InputOutput,DbType.Int32));

	// Unlike the other methods, this log line writes "***" in place of the SessionId value; only
	// the logged text is masked, and the parameter still carries the real session id.
	Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "SessionId" ? (object)"***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
    return new OrmLiteStoredProcedureWrapper{ 
		Statement = new OrmLiteSPStatement(dbCmd),
		DbCommand = dbCmd
	};
}
        /**
      	 * <Summary>	Sp Add Person privileges.	</Summary>
           **/
public static OrmLiteStoredProcedureWrapper   SpAddPersonPrivs(this IDbConnection dbConnection, int? userId = null
, int? projId = null
, string entityCode = null
, string canRead = null
, string canAdd = null
, string canUpdate = null
, string canDelete = null
, int? updateUserId = null
, int? folderId = null
, int? forumId = null
)
{
    // This command adds no retval parameter, so its wrapper exposes only the ten input parameters.
    var dbCmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
	dbCmd.CommandText="dbo.sp_Add_PersonPrivs";
    dbCmd.CommandType= CommandType.StoredProcedure;
    if(ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null)
		dbCmd.Transaction=(System.Data.Common.DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId",userId.HasValue?(object)userId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId",projId.HasValue?(object)projId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EntityCode",(object)entityCode??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	// The four Can* flags are strings and are passed as given; any null flag reaches the procedure
	// as NULL.
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CanRead",(object)canRead??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CanAdd",(object)canAdd??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CanUpdate",(object)canUpdate??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("CanDelete",(object)canDelete??System.DBNull.Value, ParameterDirection.Input,DbType.String));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UpdateUserId",updateUserId.HasValue?(object)updateUserId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FolderId",folderId.HasValue?(object)folderId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));
	dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ForumId",forumId.HasValue?(object)forumId:System.DBNull.Value, ParameterDirection.Input,DbType.Int32));

	// The log includes every parameter value as plain text, among them the user and folder
	// identifiers.
	Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
    // Nothing is executed here; the command stays open in the returned wrapper until the caller
    // runs it.
    return new OrmLiteStoredProcedureWrapper{ 
		Statement = new OrmLiteSPStatement(dbCmd),
		DbCommand = dbCmd
	};
}
}
}
