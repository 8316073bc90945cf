/*
 * Builds, without running them, stored-procedure commands that add filter items, filters, filter
 * cross-entity links, folders and forum members, as extension methods on IDbConnection. Each
 * method creates a command from the connection, points it at a named procedure, joins it to
 * OrmLiteConfig.TSTransaction when that is set, adds one input parameter per argument with null
 * sent as DBNull, logs the call at debug level and wraps the command in an
 * OrmLiteStoredProcedureWrapper. The caller runs the returned statement; nothing here executes or
 * disposes the command. Four of the five methods also add an InputOutput "retval" Int32 parameter
 * that starts at 0, which the caller can read after execution; SpAddFilterItems adds none.
 */
using ZALNETIA.Core;
using ServiceStack;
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
		#region sp_Add_FilterItems 

		/// <summary>
		/// Every argument is optional, and any left null reaches the procedure as SQL NULL. This
		/// command has no retval parameter, so a caller gets nothing back through its parameters.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddFilterItems(this IDbConnection dbConnection, int? filterId = null, string caption = null, string fieldName = null, string condition = null, string value = null, string andOr = null, string parenthesisBegin = null, string parenthesisEnd = null, string altXEntitySQL = null, string altXEntitySQLCondition = null)
		{
			// The cast throws InvalidCastException if the connection's command type does not
			// derive from DbCommand; every method in this class relies on the same cast.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_FilterItems";
			dbCmd.CommandType = CommandType.StoredProcedure;
			// Joins the shared transaction held in OrmLiteConfig.TSTransaction so this call
			// commits or rolls back with the rest of that unit of work; when none is set the
			// command runs outside any transaction.
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The (object) cast gives both branches of the conditional the common type object, so
			// the int is boxed. For example, filterId 7 sends 7, and null sends DBNull.Value.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FilterId", filterId.HasValue ? filterId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// The null-coalescing form works the same way for strings. An empty string is not
			// null, so it is sent as an empty value rather than as NULL.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Caption", caption ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FieldName", fieldName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Condition", condition ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Value", value ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AndOr", andOr ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ParenthesisBegin", parenthesisBegin ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ParenthesisEnd", parenthesisEnd ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AltXEntitySQL", altXEntitySQL ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AltXEntitySQLCondition", altXEntitySQLCondition ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

			// Aggregate starts from an empty string, so the list begins with ", ", as in
			// "dbo.sp_Add_FilterItems: , FilterId = '7', Caption = ''". DBNull prints as empty, so
			// null and empty arguments look the same in the log. Every value, including full SQL
			// text arguments, is logged as it stands.
			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The wrapper holds the statement and the same command object, so parameters read
			// through DbCommand after execution reflect what the procedure returned.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		#endregion
		#region sp_Add_Filters 

		/// <summary>
		/// The procedure name and the order of parameters must match dbo.sp_Add_Filters. IsPublic
		/// is passed as a string, and no flag value is checked here.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddFilters(this IDbConnection dbConnection, string entityCode = null, int? deptId = null, string isPublic = null, string title = null, int? updateUserId = null, int? projId = null, int? createUserId = null, string dataSource = null, string filterType = null, string preProcessedWhere = null)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_Filters";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Int32 ids follow the same pattern: HasValue decides between the boxed value and
			// DBNull.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsPublic", isPublic ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? projId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "CreateUserId", createUserId.HasValue ? createUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DataSource", dataSource ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FilterType", filterType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The pre-built where text goes in as a parameter value and is never joined into the
			// command text here.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "PreProcessedWhere", preProcessedWhere ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Int32.Parse("0") yields 0. The parameter is InputOutput, so it goes in as 0 and any
			// value the procedure assigns can be read from it after the wrapper runs. The name
			// "retval" has to match the procedure's parameter.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", Int32.Parse("0"), ParameterDirection.InputOutput, DbType.Int32, Int32.Parse("0")));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		#endregion
		#region sp_Add_FilterXEntities 

		/// <summary>
		/// Every argument is a string. The where clause and grid filter SQL travel as parameter
		/// values, and any use of them as SQL happens inside the procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddFilterXEntities(this IDbConnection dbConnection, string appCode = null, string baseFormName = null, string baseLinkFieldName = null, string xEntityFormName = null, string xEntityTableName = null, string xEntityLinkField = null, string xEntityWhereClause = null, string xEntityGridsPrefix = null, string xEntityGridsFilterSQL = null)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_FilterXEntities";
			dbCmd.CommandType = CommandType.StoredProcedure;
			// Uses the same shared-transaction rule as the other builders, so adding a
			// cross-entity link can be grouped with a filter insert in one transaction.
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "BaseFormName", baseFormName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "BaseLinkFieldName", baseLinkFieldName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityFormName", xEntityFormName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityTableName", xEntityTableName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityLinkField", xEntityLinkField ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityWhereClause", xEntityWhereClause ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityGridsPrefix", xEntityGridsPrefix ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "XEntityGridsFilterSQL", xEntityGridsFilterSQL ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // Uses the same InputOutput retval as SpAddFilters, starting at 0.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", Int32.Parse("0"), ParameterDirection.InputOutput, DbType.Int32, Int32.Parse("0")));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		#endregion
		#region sp_Add_Folders 

		/// <summary>
		/// ParentName identifies the parent folder by its name, not by an id. IsPublic, IsActive
		/// and IsVersion are strings passed through unchanged.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddFolders(this IDbConnection dbConnection, int? projId = null, string folderName = null, string entityCode = null, int? updateUserId = null, int? ownerUserId = null, string isPublic = null, string description = null, int? deptId = null, string parentName = null, string isActive = null, string isVersion = null)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();

			dbCmd.CommandText = "dbo.sp_Add_Folders";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// ProjId comes first here, while in SpAddFilters EntityCode comes first; each method's
			// order follows its own procedure.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? projId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FolderName", folderName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "OwnerUserId", ownerUserId.HasValue ? ownerUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsPublic", isPublic ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ParentName", parentName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsActive", isActive ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsVersion", isVersion ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Uses the same retval as the other add methods, readable once the command has run.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", Int32.Parse("0"), ParameterDirection.InputOutput, DbType.Int32, Int32.Parse("0")));

			Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		#endregion
		#region sp_Add_ForumMembers 

		/// <summary>
		/// All three ids are optional ints, and each one left null is sent as NULL. Whether NULL is
		/// accepted is up to the procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddForumMembers(this IDbConnection dbConnection, int? forumId = null, int? userId = null, int? updateUserId = null)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_ForumMembers";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The procedure receives both the forum and the user it links; UpdateUserId identifies
            // who made the change.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ForumId", forumId.HasValue ? forumId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UserId", userId.HasValue ? userId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Uses the same retval pattern, read back from DbCommand.Parameters after execution.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", Int32.Parse("0"), ParameterDirection.InputOutput, DbType.Int32, Int32.Parse("0")));

            // Logs in the same format as the other builders, so this member add can be found by
            // its procedure name in the debug log.
            Log.Debug($"{dbCmd.CommandText}: {dbCmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// As in the other methods, the command stays undisposed and unexecuted until the
			// caller runs the returned wrapper.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement = new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}

		#endregion
	}
}
