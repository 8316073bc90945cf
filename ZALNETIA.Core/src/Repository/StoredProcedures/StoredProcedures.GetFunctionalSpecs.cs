/*
 * Builds ready-to-run stored procedure calls as extension methods on IDbConnection, one method per
 * procedure, all following the same sequence. Each method creates a DbCommand from the connection,
 * names the procedure, and attaches whatever transaction OrmLiteConfig.TSTransaction holds. It
 * then adds one input parameter per argument, turning null into DBNull.Value, writes a debug line
 * listing the parameters, and wraps the command in an OrmLiteStoredProcedureWrapper. No method
 * here opens the connection or executes anything; the caller runs the returned wrapper.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Data.Common;
	using System.Diagnostics;
	using System.Linq;
	using ServiceStack;
	using ServiceStack.OrmLite;

	
    public static partial class StoredProcedures 
    {

    /// <summary>
    /// Prepares dbo.sp_Get_FieldsListForBasedChoice with four inputs. Every argument is optional,
    /// and any left out reaches the procedure as SQL NULL rather than being omitted from the call.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFieldsListForBasedChoice(this IDbConnection dbConnection
, System.Nullable<int> projId = default(System.Nullable<int>), string formName = default(string), string appCode = default(string), System.Nullable<int> gridId = default(System.Nullable<int>))
{
				// The cast assumes the provider's command derives from DbCommand; if it does not,
				// this throws InvalidCastException before anything else happens.
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_FieldsListForBasedChoice";
				// With CommandType.StoredProcedure, CommandText is treated as a procedure name
				// rather than SQL text, so arguments travel only through the parameter collection.
				dbCmd.CommandType = CommandType.StoredProcedure;
				// Enlists the command in the transaction OrmLiteConfig.TSTransaction holds at this
				// moment. A null there leaves Transaction null, so the command runs outside any
				// transaction. The value is read once here, so a transaction begun after this
				// method returns is not attached to this command.
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				// The (object) cast gives both branches of the conditional a common type. When
				// HasValue is false, DBNull.Value is sent, so projId = null becomes NULL while
				// projId = 0 is sent as the integer 0.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				// Only null maps to DBNull.Value; an empty string is sent as an empty string. The
				// size argument 0 is passed unchanged to CreateNewParameter for every parameter in
				// this file.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("GridId", gridId.HasValue ? (object)gridId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				// Builds the log text by folding "Name = 'value'" pairs onto an empty seed, so the
				// result starts with a separator. For ProjId 7, FormName null, AppCode "X" and
				// GridId null it logs "dbo.sp_Get_FieldsListForBasedChoice: , ProjId = '7',
				// FormName = '', AppCode = 'X', GridId = ''". DBNull prints as empty text, so a
				// NULL and an empty string look the same in the log.
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				// The DbCommand property holds the very instance the statement was built from, so
				// the parameters and transaction set above stay reachable through the wrapper.
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

// The command is returned unexecuted, and this method never disposes it, so running and disposing
// it falls to the caller.
return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_FileExchangesAuditHistory with a single FileId input; calling it with no
    /// argument sends FileId as NULL.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFileExchangesAuditHistory(this IDbConnection dbConnection
, System.Nullable<int> fileId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_FileExchangesAuditHistory";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				// A fileId of 42 logs as "dbo.sp_Get_FileExchangesAuditHistory: , FileId = '42'".
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FileId", fileId.HasValue ? (object)fileId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_Filters with DeptId, UserId, EntityCode and ProjId. Parameter names are
    /// fixed strings, so renaming a C# argument leaves what the procedure receives unchanged, but
    /// editing one of these strings changes it.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFilters(this IDbConnection dbConnection
, System.Nullable<int> deptId = default(System.Nullable<int>), System.Nullable<int> userId = default(System.Nullable<int>), string entityCode = default(string), System.Nullable<int> projId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_Filters";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				// Parameter order here is DeptId then UserId, the reverse of SpGetForumsForUser
				// below, and the log line follows the order in which the parameters were added.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_ForumsForUser with UserId, DeptId, AppCode and ProjId. Each is optional
    /// and sent as NULL when omitted.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetForumsForUser(this IDbConnection dbConnection
, System.Nullable<int> userId = default(System.Nullable<int>), System.Nullable<int> deptId = default(System.Nullable<int>), string appCode = default(string), System.Nullable<int> projId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_ForumsForUser";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				// An appCode of null and one of "" both log as AppCode = '' but reach the
				// procedure differently: the first as NULL, the second as an empty string.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_FunctionalSpecsAuditHistory with the single input FunctSpecId.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFunctionalSpecsAuditHistory(this IDbConnection dbConnection
, System.Nullable<int> functSpecId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_FunctionalSpecsAuditHistory";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FunctSpecId", functSpecId.HasValue ? (object)functSpecId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				// A functSpecId left as null logs as FunctSpecId = '' and reaches the procedure as
				// NULL.
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_FunctionalSpecsSummary, filtered only by ProjId. Omitting projId passes
    /// NULL and leaves the procedure to decide what a NULL project means.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFunctionalSpecsSummary(this IDbConnection dbConnection
, System.Nullable<int> projId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_FunctionalSpecsSummary";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Same shape as SpGetFunctionalSpecsSummary, with a UserId input added second. For projId 3
    /// and userId 9 the log tail reads ", ProjId = '3', UserId = '9'".
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetFunctionalSpecsSummaryThisUser(this IDbConnection dbConnection
, System.Nullable<int> projId = default(System.Nullable<int>), System.Nullable<int> userId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_FunctionalSpecsSummaryThisUser";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_Grids, the widest call here with seven inputs: two nullable integers and
    /// five strings.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetGrids(this IDbConnection dbConnection
, System.Nullable<int> userId = default(System.Nullable<int>), string formName = default(string), string gridName = default(string), System.Nullable<int> projId = default(System.Nullable<int>), string listTypeCode = default(string), string listTypeCode2 = default(string), string ignorePlaceHolders = default(string))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_Grids";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("GridName", gridName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ListTypeCode", listTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ListTypeCode2", listTypeCode2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				// Whatever text the caller gives ignorePlaceHolders goes through unchanged as
				// DbType.String; no conversion to a boolean happens on this side.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IgnorePlaceHolders", ignorePlaceHolders ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_InboxSummary with UserId then ProjId, both optional integers sent as
    /// NULL when absent.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetInboxSummary(this IDbConnection dbConnection
, System.Nullable<int> userId = default(System.Nullable<int>), System.Nullable<int> projId = default(System.Nullable<int>))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_InboxSummary";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_LastProject keyed by UserId and AppCode; both default to NULL when
    /// omitted.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetLastProject(this IDbConnection dbConnection
, System.Nullable<int> userId = default(System.Nullable<int>), string appCode = default(string))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_LastProject";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_ListsAuditHistory with an integer ListId and a string ListTypeCode, the
    /// same ListTypeCode parameter name SpGetGrids uses.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetListsAuditHistory(this IDbConnection dbConnection
, System.Nullable<int> listId = default(System.Nullable<int>), string listTypeCode = default(string))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_ListsAuditHistory";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ListId", listId.HasValue ? (object)listId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
				// A null listTypeCode becomes NULL, while a listId of 0 is still sent as 0, since
				// only a missing value maps to DBNull.Value.
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ListTypeCode", listTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

return ormLiteStoredProcedureWrapper;
			}



    /// <summary>
    /// Prepares dbo.sp_Get_LoginInfo, the only method here whose inputs are all strings: AppCode,
    /// DeptName, ProjName and Email.
    /// </summary>
    public static OrmLiteStoredProcedureWrapper SpGetLoginInfo(this IDbConnection dbConnection
, string appCode = default(string), string deptName = default(string), string projName = default(string), string email = default(string))
{
				DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
				dbCmd.CommandText = "dbo.sp_Get_LoginInfo";
				dbCmd.CommandType = CommandType.StoredProcedure;
				dbCmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptName", deptName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjName", projName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Email", email ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
				// The debug line records every parameter value as given, so the Email argument
				// appears in plain text in the log for this call.
				Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
				var ormLiteStoredProcedureWrapper = new OrmLiteStoredProcedureWrapper {
					Statement = new OrmLiteSPStatement(dbCmd),
					DbCommand = dbCmd
				};

// As in every method above, the returned wrapper holds an unexecuted command that the caller must
// run and dispose.
return ormLiteStoredProcedureWrapper;
 			}
			
	}
}
