/*
 * Builds ready-to-run stored procedure commands as extension methods on IDbConnection, one per
 * database procedure named sp_Create... or sp_Delete.... Each method creates a DbCommand from the
 * connection, names the procedure, attaches the transaction held in OrmLiteConfig.TSTransaction
 * when one is set, adds input parameters through the class's CreateNewParameter helper with nulls
 * mapped to DBNull.Value, writes a debug log line, and returns an OrmLiteStoredProcedureWrapper
 * holding the command and an OrmLiteSPStatement over it. None of the methods run the command;
 * executing and disposing it are left to whoever receives the wrapper. The transaction is read
 * while the command is built, so it must already be set if the procedure is to run inside it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <param name='sourceAppCode'>@SourceAppCode nvarchar(Max) = null</param>
		/// <param name='targetAppCode'>@TargetAppCode nvarchar(Max) = null</param>
		/// <param name='themeName'>@ThemeName nvarchar(Max) = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateAppThemeFromApp2 (this IDbConnection dbConnection
, string sourceAppCode = default
, string targetAppCode = default
, string themeName = default
)
		{
			// The cast assumes the provider's command derives from DbCommand; if it does not, an
			// InvalidCastException is thrown before any parameter is added.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateAppThemeFromApp2";
			// StoredProcedure makes the provider treat CommandText as a procedure name rather than
			// as SQL text, so the parameters below are passed as the procedure's arguments.
			command.CommandType = CommandType.StoredProcedure;
			// The transaction is captured now: if TSTransaction is set after this call, the
			// command stays outside it, and when it is null the command has no transaction. The
			// cast throws if the stored transaction is an IDbTransaction that is not a
			// DbTransaction.
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// A null string becomes DBNull.Value so the procedure receives SQL NULL; an empty
			// string is not null and is sent as an empty string.
			command.Parameters.Add(CreateNewParameter(command, "SourceAppCode", sourceAppCode == null ? DBNull.Value : (object)sourceAppCode, ParameterDirection.Input, DbType.String));
			command.Parameters.Add(CreateNewParameter(command, "TargetAppCode", targetAppCode == null ? DBNull.Value : (object)targetAppCode, ParameterDirection.Input, DbType.String));
			command.Parameters.Add(CreateNewParameter(command, "ThemeName", themeName == null ? DBNull.Value : (object)themeName, ParameterDirection.Input, DbType.String));
			// The log text folds each parameter into ", Name = 'Value'" starting from an empty
			// seed, so it begins with a comma. For example, sourceAppCode "A", targetAppCode "B"
			// and a null themeName log as "dbo.sp_CreateAppThemeFromApp2: , SourceAppCode = 'A',
			// TargetAppCode = 'B', ThemeName = ''". DBNull prints as nothing, so null and empty
			// strings look the same here.
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// The same command object is exposed twice, inside the statement and directly as
			// DbCommand, so callers can still reach its parameters; whoever holds the wrapper is
			// responsible for executing and disposing it.
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='targetAppCode'>@TargetAppCode nvarchar(Max) = null</param>
		/// <param name='themeName'>@ThemeName nvarchar(Max) = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateAppThemeFromDT (this IDbConnection dbConnection
, string targetAppCode = default
, string themeName = default
)
		{
			// Built the same way as SpCreateAppThemeFromApp2 but with no source app code argument.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateAppThemeFromDT";
			command.CommandType = CommandType.StoredProcedure;
			// As in every builder here, a null TSTransaction leaves the command without a
			// transaction.
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Only the target app code and theme name are passed, each as NULL when omitted.
			command.Parameters.Add(CreateNewParameter(command, "TargetAppCode", targetAppCode == null ? DBNull.Value : (object)targetAppCode, ParameterDirection.Input, DbType.String));
			command.Parameters.Add(CreateNewParameter(command, "ThemeName", themeName == null ? DBNull.Value : (object)themeName, ParameterDirection.Input, DbType.String));
			// With targetAppCode "T" and themeName "Dark" this logs "dbo.sp_CreateAppThemeFromDT:
			// , TargetAppCode = 'T', ThemeName = 'Dark'".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='targetAppCode'>@TargetAppCode nvarchar(Max) = null</param>
		/// <param name='themeName'>@ThemeName nvarchar(Max) = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateAppThemeFromSP (this IDbConnection dbConnection
, string targetAppCode = default
, string themeName = default
)
		{
			// Same construction and the same two parameters as SpCreateAppThemeFromDT; only the
			// procedure name on the next line differs.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateAppThemeFromSP";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Parameters are added in the same order they are logged below.
			command.Parameters.Add(CreateNewParameter(command, "TargetAppCode", targetAppCode == null ? DBNull.Value : (object)targetAppCode, ParameterDirection.Input, DbType.String));
			command.Parameters.Add(CreateNewParameter(command, "ThemeName", themeName == null ? DBNull.Value : (object)themeName, ParameterDirection.Input, DbType.String));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// The command has not run yet; nothing is created in the database until the caller
			// executes the wrapper.
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} public static OrmLiteStoredProcedureWrapper SpCreateDailyStats (this IDbConnection dbConnection
)
		{
			// This builder adds no parameters, so the Parameters collection stays empty.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateDailyStats";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// With no parameters the aggregate returns its empty seed, so the log line is just
			// "dbo.sp_CreateDailyStats: ".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appCode'>@AppCode nvarchar(Max) = null</param>
		/// <param name='projId'>@ProjId int = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateDefaultAppColors (this IDbConnection dbConnection
, string appCode = default
, int? projId = default
)
		{
			// Mixes a string and a nullable int argument; each is mapped to DBNull separately.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateDefaultAppColors";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			command.Parameters.Add(CreateNewParameter(command, "AppCode", appCode == null ? DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String));
			// A nullable int with a value is boxed as an int, otherwise DBNull.Value is used. A
			// projId of 0 has a value and is sent as 0, not as NULL.
			command.Parameters.Add(CreateNewParameter(command, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// With appCode "X" and no projId this logs "dbo.sp_CreateDefaultAppColors: , AppCode =
			// 'X', ProjId = ''".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appCode'>@AppCode nvarchar(Max) = null</param>
		/// <summary>
		/// Returns a wrapper for sp_CreateDefaultAppThemes with a single AppCode argument; omitting
		/// appCode passes NULL to the procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpCreateDefaultAppThemes (this IDbConnection dbConnection
, string appCode = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateDefaultAppThemes";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The parameter is added even when appCode is null, carrying DBNull.Value rather than
			// being left out.
			command.Parameters.Add(CreateNewParameter(command, "AppCode", appCode == null ? DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='projId'>@ProjId int = null</param>
		/// <param name='userId'>@UserId int = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateSampleData (this IDbConnection dbConnection
, int? projId = default
, int? userId = default
)
		{
			// Both ids default to null, so calling SpCreateSampleData() with no arguments still
			// adds both parameters.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateSampleData";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Each id is sent as its int value when present and as DBNull.Value when absent.
			command.Parameters.Add(CreateNewParameter(command, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			command.Parameters.Add(CreateNewParameter(command, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// With projId 4 and userId 9 this logs "dbo.sp_CreateSampleData: , ProjId = '4',
			// UserId = '9'".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='testId'>@TestId int = null</param>
		/// <param name='updateUserId'>@UpdateUserId int = null</param>
		public static OrmLiteStoredProcedureWrapper SpCreateTestVersion (this IDbConnection dbConnection
, int? testId = default
, int? updateUserId = default
)
		{
			// Takes the test id and the id of the user making the change, both optional.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_CreateTestVersion";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// A testId of 0 has a value and is passed as 0, so only a missing id becomes NULL.
			command.Parameters.Add(CreateNewParameter(command, "TestId", testId.HasValue ? (object)testId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// With testId 7 and updateUserId 3 this logs "dbo.sp_CreateTestVersion: , TestId =
			// '7', UpdateUserId = '3'".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='addressId'>@AddressId int = null</param>
		/// <summary>
		/// Builds a call to sp_Delete_Addresses; building the wrapper deletes nothing, since rows
		/// are affected only when the caller executes the command.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAddresses (this IDbConnection dbConnection
, int? addressId = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_Addresses";
			command.CommandType = CommandType.StoredProcedure;
			// When a transaction is set, the delete joins it and is undone if that transaction is
			// rolled back.
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// An omitted addressId is sent as NULL; how the procedure treats a NULL id is decided
			// in the database, not here.
			command.Parameters.Add(CreateNewParameter(command, "AddressId", addressId.HasValue ? (object)addressId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='alertId'>@AlertId int = null</param>
		/// <summary>
		/// Deletes by alert id; SpDeleteAlertsAppCode is the variant that takes an app code
		/// instead.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAlerts (this IDbConnection dbConnection
, int? alertId = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_Alerts";
			command.CommandType = CommandType.StoredProcedure;
			// Uses the same transaction capture as the other builders, so the delete only joins a
			// transaction already set when this runs.
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Without an alertId the AlertId parameter carries DBNull.Value.
			command.Parameters.Add(CreateNewParameter(command, "AlertId", alertId.HasValue ? (object)alertId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appCode'>@AppCode nvarchar(Max) = null</param>
		/// <summary>
		/// Passes one AppCode string to sp_Delete_AlertsAppCode.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAlertsAppCode (this IDbConnection dbConnection
, string appCode = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_AlertsAppCode";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// A null appCode is sent as NULL while an empty string is sent as is, and the two are
			// indistinguishable in the log line below.
			command.Parameters.Add(CreateNewParameter(command, "AppCode", appCode == null ? DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appCode'>@AppCode nvarchar(Max) = null</param>
		/// <param name='updateUserId'>@UpdateUserId int = null</param>
		public static OrmLiteStoredProcedureWrapper SpDeleteApp (this IDbConnection dbConnection
, string appCode = default
, int? updateUserId = default
)
		{
			// Takes the app code plus the id of the user performing the delete.
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_App";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The string argument uses a null check while the int argument below uses HasValue;
			// both end up as DBNull.Value when not supplied.
			command.Parameters.Add(CreateNewParameter(command, "AppCode", appCode == null ? DBNull.Value : (object)appCode, ParameterDirection.Input, DbType.String));
			command.Parameters.Add(CreateNewParameter(command, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// With appCode "APP1" and updateUserId 2 this logs "dbo.sp_Delete_App: , AppCode =
			// 'APP1', UpdateUserId = '2'".
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appSettingId'>@AppSettingId int = null</param>
		/// <summary>
		/// Builds a call to sp_Delete_AppSettings keyed by a single setting id.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAppSettings (this IDbConnection dbConnection
, int? appSettingId = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_AppSettings";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// The id is sent as its int value when present and as DBNull.Value when missing.
			command.Parameters.Add(CreateNewParameter(command, "AppSettingId", appSettingId.HasValue ? (object)appSettingId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// The caller owns the returned command and must execute it for the delete to take
			// effect.
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appSettingHTMLId'>@AppSettingHTMLId int = null</param>
		/// <summary>
		/// Builds a call to sp_Delete_AppSettingsHTML keyed by a single id.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAppSettingsHTML (this IDbConnection dbConnection
, int? appSettingHTMLId = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_AppSettingsHTML";
			command.CommandType = CommandType.StoredProcedure;
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// Parameter name and method argument differ only in case; the name passed to
			// CreateNewParameter is the one the procedure sees.
			command.Parameters.Add(CreateNewParameter(command, "AppSettingHTMLId", appSettingHTMLId.HasValue ? (object)appSettingHTMLId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// Parameter values, including ids, are written into the debug log as plain text.
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} /// <param name='appThemeId'>@AppThemeId int = null</param>
		/// <summary>
		/// Builds a call to sp_Delete_AppThemes keyed by a single theme id.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpDeleteAppThemes (this IDbConnection dbConnection
, int? appThemeId = default
)
		{
			var command = (DbCommand)dbConnection.CreateCommand();
			command.CommandText = @"dbo.sp_Delete_AppThemes";
			command.CommandType = CommandType.StoredProcedure;
			// When TSTransaction is null this delete runs on its own, outside any transaction.
			command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
			// An appThemeId of 0 is sent as 0; only an omitted id becomes NULL.
			command.Parameters.Add(CreateNewParameter(command, "AppThemeId", appThemeId.HasValue ? (object)appThemeId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
			Log.Debug($@"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			// As with the other builders, the wrapper is returned unexecuted, holding the same
			// command as both statement and DbCommand.
			return new OrmLiteStoredProcedureWrapper() { Statement = new OrmLiteSPStatement(command), DbCommand = command };
		} }
}
