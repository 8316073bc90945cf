#pragma warning disable CS1591

using System;
using System.Data;
using System.Data.Common;
using ServiceStack.OrmLite;
using ServiceStack.Logging;
using ServiceStack.Text;
using System.Linq;
using ZALNETIA.Common;
using ZALNETIA.Core;
using ZALNETIA.Core.Repository;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Every argument defaults to null, and every parameter is still added, so an omitted
		/// argument reaches the procedure as an explicit SQL NULL rather than letting a
		/// procedure-side default apply.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddGalleryItems(this IDbConnection dbConnection, string appCode = null, int? deptId = null, string galleryItemName = null, string entityCode = null, string galleryItemCaption = null, string subCaption = null, string extendAttributes = null, string excludedSQL = null, string galleryItemType = null, string galleryItemSQL = null, string drillDownSQL = null, string connectionString = null, string isActive = null, string isPublic = null, int? projId = null, int? updateUserId = null, string behavior = null, string linkTemplate = null, string colors = null, string dropDownSQL = null, string securityEntity = null, string category = null)
		{
			// The cast gives access to the DbCommand-typed Parameters and Transaction members; a
			// provider whose command does not derive from DbCommand fails here with an
			// InvalidCastException.
			var cmd = (DbCommand) dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_GalleryItems";
			cmd.CommandType = CommandType.StoredProcedure;
			// Casting a null TSTransaction yields null, so without an ambient transaction the
			// command is built with no transaction attached.
			cmd.Transaction = (DbTransaction) OrmLiteConfig.TSTransaction;

			// The (object) cast lets both operands of ?? share a type: a non-null string passes
			// through as itself and null becomes DBNull.Value; for nullable ints such as deptId =
			// 5 the value is boxed as Int32 5.
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GalleryItemName", galleryItemName ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GalleryItemCaption", galleryItemCaption ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "SubCaption", subCaption ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ExtendAttributes", extendAttributes ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ExcludedSQL", excludedSQL ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GalleryItemType", galleryItemType ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GalleryItemSQL", galleryItemSQL ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DrillDownSQL", drillDownSQL ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ConnectionString", connectionString ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Flags such as IsActive and IsPublic travel as strings with DbType.String; nothing
			// here limits which values are accepted.
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsActive", isActive ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsPublic", isPublic ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Behavior", behavior ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "LinkTemplate", linkTemplate ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Colors", colors ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DropDownSQL", dropDownSQL ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "SecurityEntity", securityEntity ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Category", category ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Added last and seeded with 0 so it has a defined input value; after execution its
			// output is read through the command kept on the returned wrapper.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			// Aggregate starts from an empty string, so the text begins with a separator, e.g.
			// "dbo.sp_Add_GalleryItems: , AppCode = 'X', DeptId = ''", and DBNull values print as
			// empty quotes. Only a parameter named exactly "ConnectionString" is shown as "***".
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{(x.ParameterName == "ConnectionString" ? "***" : x.Value)}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Only the command is packaged; nothing has executed and no reader or transaction is
			// opened at this point.
			var wrapper = new OrmLiteStoredProcedureWrapper();
			wrapper.Statement = new OrmLiteSPStatement(cmd);
			// The same command object is exposed directly so callers can inspect parameters such
			// as retval after the statement runs.
			wrapper.DbCommand = cmd;
			return wrapper;
		}

		/// <summary>
		/// Follows the same build-bind-log-wrap sequence as SpAddGalleryItems, with thirty-one
		/// input parameters plus retval describing one grid column.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddGrids(this IDbConnection dbConnection, int? userId = null, string formName = null, string gridName = null, short? colNbr = null, string colName = null, string colCaption = null, int? colWidth = null, int? colDataType = null, string isColLocked = null, string isColVisible = null, string dropDownSQL = null, int? rowHeight = null, string quickEditSection = null, short? colNbrQuickEdit = null, string isColVisibleQuickEdit = null, string isRequired = null, string defaultValue = null, string formula = null, string listTypeCode = null, int? projId = null, decimal? minValue = null, decimal? maxValue = null, string isFieldBasedChoiceList = null, int? basedOnGridId = null, string isDetailedLinkVisible = null, string dBConnection = null, string colDescription = null, string isInternalUseOnly = null, int? rptColWidth = null, int? rptColDataType = null, string subFormName = null)
		{
			// As above, the connection must produce a DbCommand-derived command or this cast
			// throws.
			var cmd = (DbCommand) dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Grids";
			cmd.CommandType = CommandType.StoredProcedure;
			// Uses the same ambient transaction, so a grid row added inside a transaction commits
			// or rolls back with the caller's other work there.
			cmd.Transaction = (DbTransaction) OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "FormName", formName ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "GridName", gridName ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// A short? argument is boxed as Int16, which matches the declared DbType.Int16;
			// ColNbrQuickEdit follows the same pattern.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColNbr", colNbr ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int16, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColName", colName ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColCaption", colCaption ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Widths, data types and row height are passed as Int32 and are not range-checked
			// before reaching the procedure.
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColWidth", colWidth ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColDataType", colDataType ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsColLocked", isColLocked ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsColVisible", isColVisible ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DropDownSQL", dropDownSQL ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RowHeight", rowHeight ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "QuickEditSection", quickEditSection ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColNbrQuickEdit", colNbrQuickEdit ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int16, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsColVisibleQuickEdit", isColVisibleQuickEdit ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsRequired", isRequired ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DefaultValue", defaultValue ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "Formula", formula ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", listTypeCode ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// MinValue and MaxValue pass as DbType.Decimal; no check here requires MinValue to be
			// at most MaxValue.
			cmd.Parameters.Add(CreateNewParameter(cmd, "MinValue", minValue ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "MaxValue", maxValue ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsFieldBasedChoiceList", isFieldBasedChoiceList ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// BasedOnGridId is an Int32 like the other ids and becomes SQL NULL when the caller
			// leaves it out.
			cmd.Parameters.Add(CreateNewParameter(cmd, "BasedOnGridId", basedOnGridId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsDetailedLinkVisible", isDetailedLinkVisible ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "DBConnection", dBConnection ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "ColDescription", colDescription ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsInternalUseOnly", isInternalUseOnly ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptColWidth", rptColWidth ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "RptColDataType", rptColDataType ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "SubFormName", subFormName ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// Sits after every input, matching its position in SpAddGalleryItems, and is read back
			// from the wrapper's command after execution.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			// Builds the same comma-joined "Name = 'value'" list as SpAddGalleryItems, with a
			// leading separator from the empty seed, and prints every value as given with no
			// name-based masking.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The wrapper takes ownership of the command; disposing it after execution falls to
			// the caller.
			var wrapper = new OrmLiteStoredProcedureWrapper();
			wrapper.Statement = new OrmLiteSPStatement(cmd);
			wrapper.DbCommand = cmd;
			return wrapper;
		}

		/// <summary>
		/// The smallest of the three builders: five optional inputs linking a project, user and
		/// task, plus the same retval output.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddInvitations(this IDbConnection dbConnection, int? projId = null, int? userId = null, int? taskId = null, string isInvited = null, int? updateUserId = null)
		{
			var cmd = (DbCommand) dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Invitations";
			cmd.CommandType = CommandType.StoredProcedure;
			// Binds to the ambient transaction in the same way as the other two methods, or to
			// none when TSTransaction is null.
			cmd.Transaction = (DbTransaction) OrmLiteConfig.TSTransaction;

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "TaskId", taskId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// IsInvited is a string flag passed through as given; null becomes SQL NULL like every
			// other argument.
			cmd.Parameters.Add(CreateNewParameter(cmd, "IsInvited", isInvited ?? (object) DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId ?? (object) DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// Same InputOutput retval seeded with 0, added after the five inputs.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			// Logs at debug level with the same empty-seeded Aggregate, so the list again starts
			// with ", ".
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// Returns an unexecuted wrapper; the caller runs it and reads retval from its command.
			var wrapper = new OrmLiteStoredProcedureWrapper();
			wrapper.Statement = new OrmLiteSPStatement(cmd);
			wrapper.DbCommand = cmd;
			return wrapper;
		}

	}

}

#pragma warning restore CS1591
