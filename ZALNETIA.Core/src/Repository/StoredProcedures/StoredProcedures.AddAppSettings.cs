/*
 * Builds stored-procedure commands, without running them, for six database procedures that add app
 * settings, HTML settings, themes, theme settings, attachments and audit rows. Each extension
 * method on IDbConnection takes the same path: it creates a command from the connection, names the
 * procedure, picks up the transaction in OrmLiteConfig.TSTransaction if one is set, and adds one
 * input parameter per argument, turning null into DBNull.Value. Five methods then add a "retval"
 * InputOutput parameter, while SpAddAudits does not. Each method logs the procedure name and
 * parameter values at debug level and returns the command inside an OrmLiteStoredProcedureWrapper.
 * The methods keep no state of their own; they share only CreateNewParameter, Log and the
 * transaction slot in OrmLiteConfig.
 */
#pragma warning disable 108 // new keyword hiding
#pragma warning disable 114 // new keyword hiding

#pragma warning disable 1591 // Missing XML comment for publicly visible type or member

using ServiceStack.OrmLite;
using ServiceStack.Logging;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{

		/// <summary>
		/// Every argument defaults to null, so a caller can name only the values it has, and any
		/// value left out reaches dbo.sp_Add_AppSettings as SQL NULL. Flag-like values such as
		/// isDisplayed and isExpanded are strings bound as DbType.String, not booleans, so the
		/// caller passes whatever text the procedure compares against.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAppSettings(
			this IDbConnection dbConnection
			, string appCode = null
			, string parentName = null
			, string settingName = null
			, string friendlyName = null
			, string value = null
			, string isDisplayed = null
			, string settingTypeCode = null
			, Int32? colWidth = null
			, Int32? colDataType = null
			, string dropDownSQL = null
			, string securityEntity = null
			, Int32? sortOrder = null
			, Int32? updateUserId = null
			, string icon = null
			, string targetFrame = null
			, string parentFriendlyName = null
			, string iconExpanded = null
			, string isExpanded = null
			)
		{
			// The cast lets the command take a DbTransaction and fill the wrapper's DbCommand
			// property. A provider whose commands do not derive from DbCommand makes this line
			// throw InvalidCastException. A null dbConnection fails here too, because an extension
			// method can be called on null.
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_AppSettings";
			dbCmd.CommandType = CommandType.StoredProcedure;
			// The transaction is read once, while the command is built, so it must already be set
			// in OrmLiteConfig.TSTransaction before this method runs; a transaction started later
			// never reaches this command. A non-null value that is not a DbTransaction makes the
			// cast throw.
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// The (object) cast gives both branches of the conditional one type, so a string or
			// DBNull.Value can be passed. Only null becomes NULL: an empty string "" is sent as an
			// empty string.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AppCode", appCode != null ? appCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ParentName", parentName != null ? parentName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SettingName", settingName != null ? settingName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FriendlyName", friendlyName != null ? friendlyName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Value", value != null ? value : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsDisplayed", isDisplayed != null ? isDisplayed : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SettingTypeCode", settingTypeCode != null ? settingTypeCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// For the nullable ints only a missing value becomes NULL; colWidth = 0 is sent as 0,
			// and colWidth = null is sent as NULL.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ColWidth", colWidth.HasValue ? colWidth.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ColDataType", colDataType.HasValue ? colDataType.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DropDownSQL", dropDownSQL != null ? dropDownSQL : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SecurityEntity", securityEntity != null ? securityEntity : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SortOrder", sortOrder.HasValue ? sortOrder.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Icon", icon != null ? icon : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TargetFrame", targetFrame != null ? targetFrame : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ParentFriendlyName", parentFriendlyName != null ? parentFriendlyName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IconExpanded", iconExpanded != null ? iconExpanded : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsExpanded", isExpanded != null ? isExpanded : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// "retval" is always sent in with 0 and marked InputOutput, so after the caller runs
			// the command it can read the procedure's value from DbCommand.Parameters["retval"].
			// Before execution it still holds 0.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			// Each parameter is formatted as Name = 'Value' and appended after a comma, starting
			// from an empty string, so the text begins with ", ". For example, AppCode "X" and
			// retval 0 give ", AppCode = 'X', retval = '0'". DBNull.Value formats as empty text,
			// so a null argument shows as ''.
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			// Nothing is executed here: the built command goes back to the caller together with an
			// OrmLiteSPStatement over the same dbCmd. From here the caller decides when to run it
			// and owns the command's lifetime.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		/// <summary>
		/// Same pattern as SpAddAppSettings, but for dbo.sp_Add_AppSettingsHTML and with only five
		/// inputs. Any argument left out reaches the procedure as NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAppSettingsHTML(
			this IDbConnection dbConnection
			, string appCode = null
			, string value = null
			, Int32? updateUserId = null
			, string title = null
			, string frame = null
			)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_AppSettingsHTML";
			dbCmd.CommandType = CommandType.StoredProcedure;
			// The transaction rule is the same as above: whatever OrmLiteConfig.TSTransaction
			// holds at build time is attached, or no transaction at all.
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AppCode", appCode != null ? appCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Value", value != null ? value : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title != null ? title : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Frame", frame != null ? frame : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The caller reads "retval" from the returned DbCommand's parameters after execution;
			// it starts at 0.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		/// <summary>
		/// Adds a theme identified by appCode and themeName. SpAddAppThemeSettings instead takes a
		/// numeric appThemeId, so a caller that has only the names cannot feed them into that
		/// method directly.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAppThemes(
			this IDbConnection dbConnection
			, string appCode = null
			, string themeName = null
			, Int32? updateUserId = null
			)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_AppThemes";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AppCode", appCode != null ? appCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// A null themeName is sent as NULL rather than being rejected here, so any check for a
			// missing name is left to the procedure.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ThemeName", themeName != null ? themeName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		/// <summary>
		/// The theme is chosen by the int appThemeId, not by appCode and themeName as in
		/// SpAddAppThemes. Leaving appThemeId out sends NULL, not 0.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAppThemeSettings(
			this IDbConnection dbConnection
			, Int32? appThemeId = null
			, string settingName = null
			, string friendlyName = null
			, string value = null
			, Int32? updateUserId = null
			)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_AppThemeSettings";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// appThemeId.Value is boxed only when HasValue is true; otherwise DBNull.Value is
			// passed, so the SQL side sees NULL.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AppThemeId", appThemeId.HasValue ? appThemeId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SettingName", settingName != null ? settingName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FriendlyName", friendlyName != null ? friendlyName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Value", value != null ? value : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// As in the other add methods, "retval" starts at 0 and carries the procedure's value
			// back through the returned command's parameters.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		/// <summary>
		/// Fifteen optional inputs for dbo.sp_Add_Attachments. fKId is sent next to entityCode, so
		/// a caller sets both together to say which row the attachment belongs to. Any input left
		/// out is sent as NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAttachments(
			this IDbConnection dbConnection
			, Int32? fKId = null
			, string entityCode = null
			, string attachmentTypeCode = null
			, Int32? seq = null
			, string fileName = null
			, string fileNameZipped = null
			, string title = null
			, string comments = null
			, string fileFormatCode = null
			, Int32? updateUserId = null
			, string isInternalUseOnly = null
			, Int32? originalId = null
			, Int32? storageId = null
			, Int32? projId = null
			, Int32? deptId = null
			)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_Attachments";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			// fKId is a nullable int, so 0 is a real value sent as 0, while null is sent as NULL.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FKId", fKId.HasValue ? fKId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EntityCode", entityCode != null ? entityCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AttachmentTypeCode", attachmentTypeCode != null ? attachmentTypeCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Seq", seq.HasValue ? seq.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FileName", fileName != null ? fileName : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// fileName and fileNameZipped are separate string parameters. Passing one does not
			// fill the other; each missing one is sent as NULL.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FileNameZipped", fileNameZipped != null ? fileNameZipped : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title != null ? title : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Comments", comments != null ? comments : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FileFormatCode", fileFormatCode != null ? fileFormatCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// isInternalUseOnly is bound as DbType.String like the other flags in this file, so
			// its text form is up to the caller.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsInternalUseOnly", isInternalUseOnly != null ? isInternalUseOnly : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "OriginalId", originalId.HasValue ? originalId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "StorageId", storageId.HasValue ? storageId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? projId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DeptId", deptId.HasValue ? deptId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// "retval" again starts at 0 and is read back by the caller after execution.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
		/// <summary>
		/// Builds an audit-row command for dbo.sp_Add_Audits from an fKId and entityCode pair, an
		/// optional projId, a title and old and new values. Unlike the other five methods it adds
		/// no "retval" parameter, so the returned command has no output value to read.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddAudits(
			this IDbConnection dbConnection
			, Int32? fKId = null
			, string entityCode = null
			, Int32? projId = null
			, string title = null
			, string oldValue = null
			, string newValue = null
			, Int32? updateUserId = null
			)
		{
			var dbCmd = (DbCommand)dbConnection.CreateCommand();
			dbCmd.CommandText = "dbo.sp_Add_Audits";
			dbCmd.CommandType = CommandType.StoredProcedure;
			dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;

			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FKId", fKId.HasValue ? fKId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EntityCode", entityCode != null ? entityCode : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? projId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title != null ? title : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// oldValue and newValue are sent as given. Null becomes NULL and "" stays "", so a
			// caller can tell an empty value apart from a missing one.
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "OldValue", oldValue != null ? oldValue : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "NewValue", newValue != null ? newValue : (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? updateUserId.Value : (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// The log line here lists only the seven input parameters, because this method adds no
			// "retval".
			Log.DebugFormat("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next)));

			// The command goes back unexecuted, as in the other methods. Running it, and releasing
			// it afterwards, is left to the caller.
			return new OrmLiteStoredProcedureWrapper
			{
				Statement= new OrmLiteSPStatement(dbCmd),
				DbCommand = dbCmd
			};
		}
	}
}
