				/*
				 * Builds ready-to-run stored procedure commands as extension methods on
				 * IDbConnection. Each public method creates a command from the connection, sets
				 * the procedure name and the StoredProcedure command type, and joins the ambient
				 * OrmLite transaction when one is set. It then adds one parameter per argument
				 * through CreateNewParameter, logs the procedure name and parameter values at
				 * debug level, and returns the command inside an OrmLiteStoredProcedureWrapper.
				 * None of these methods calls an execute method on the command, so the caller runs
				 * it through the wrapper. Null arguments become DBNull.Value, and some procedures
				 * also get an InputOutput "retval" parameter seeded with 0.
				 */
				using System;
using ServiceStack.OrmLite;
using System.Data;
using System.Data.Common;
using System.Collections.Generic;
using System.Linq;
using ServiceStack;
using ServiceStack.Logging;

namespace ZALNETIA.Core.Repository.StoredProcedures
{

	public static partial class StoredProcedures
	{
		/// <summary>
		/// Shared by every method in this class for the debug line that records each built command
		/// before it is returned.
		/// </summary>
		static readonly ILog Log = LogManager.GetLogger(typeof(StoredProcedures));

		/// <summary>
		/// Builds the parameter through the command's own CreateParameter so the object is the
		/// provider's parameter type, but does not add it; every caller passes the result to
		/// cmd.Parameters.Add.
		/// </summary>
		private static DbParameter CreateNewParameter(DbCommand dbCommand, string paramName, object paramValue, ParameterDirection paramDirection, DbType paramType, int size = 0)
		{
			var param = dbCommand.CreateParameter();
			param.Direction = paramDirection;
			param.DbType = paramType;
			param.ParameterName = paramName;
			param.Value = paramValue;
			// A size of 0 leaves Size at the provider default; every call in this class passes 0,
			// so Size is never set here.
			if (size != 0) param.Size = size;
			return param;
		}

		/// <summary>
		/// AddSecurityRights
		/// <param name="AddUserId"></param>
		/// <param name="AddProjId"></param>
		/// <param name="ProjIdTemplate"></param>
		/// </summary>
		public static OrmLiteStoredProcedureWrapper  AddSecurityRights(this IDbConnection dbConnection, int? addUserId = default(int?), int? addProjId = default(int?), int? projIdTemplate = default(int?))
		{
			// The connection must produce a command deriving from DbCommand; otherwise the as-cast
			// yields null and the next assignment throws NullReferenceException.
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.AddSecurityRights";
			cmd.CommandType = CommandType.StoredProcedure;
			// Attaches OrmLiteConfig.TSTransaction when set so the procedure runs inside that open
			// transaction; if it is unset, or is not a DbTransaction, the as-cast leaves
			// Transaction null and the command runs without one.
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// A nullable int maps to its boxed value or to DBNull.Value; for example addUserId 5
			// sends 5, while null sends SQL NULL; the object cast lets both branches of the
			// conditional share one type.
			cmd.Parameters.Add(CreateNewParameter(cmd, "AddUserId", addUserId.HasValue ? (object)addUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "AddProjId", addProjId.HasValue ? (object)addProjId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjIdTemplate", projIdTemplate.HasValue ? (object)projIdTemplate.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			// Aggregate starts from an empty seed and prefixes every item with ", ", so with only
			// addUserId 5 set the line reads "dbo.AddSecurityRights: , AddUserId = '5', AddProjId
			// = '', ProjIdTemplate = ''", since DBNull prints as an empty string.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			// The wrapper carries both the statement and the raw command; the command is not
			// disposed here, so the caller owns it and can read parameter values back from
			// DbCommand.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


		/// <summary>
		/// getDBVersion
		/// </summary>
		public static OrmLiteStoredProcedureWrapper  GetDBVersion(this IDbConnection dbConnection)
		{
			// Takes no arguments, so the procedure is called with no parameters at all.
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.getDBVersion";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// With an empty parameter collection Aggregate returns its empty seed, so the logged
			// text is just "dbo.getDBVersion: ".
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


		/// <summary>
		/// setDBVersion
		/// </summary>
		/// <param name="newDBVersion"></param>
		public static OrmLiteStoredProcedureWrapper  SetDBVersion(this IDbConnection dbConnection, int? newDBVersion = default(int?))
		{
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.setDBVersion";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// As elsewhere in this class, the parameter name is passed without any prefix
			// character, exactly as written.
			cmd.Parameters.Add(CreateNewParameter(cmd, "newDBVersion", newDBVersion.HasValue ? (object)newDBVersion.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


		/// <summary>
		/// sp_Add_AddEmailURLs
		/// </summary>
		/// <param name="emailTemplateId"></param>
		/// <param name="uRL"></param>
		public static OrmLiteStoredProcedureWrapper  SpAddAddEmailURLs(this IDbConnection dbConnection, int? emailTemplateId = default(int?), string uRL = default(string))
		{
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.sp_Add_AddEmailURLs";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// Parameters are added in the same order as the method's arguments, with retval always
			// added last.
			cmd.Parameters.Add(CreateNewParameter(cmd, "EmailTemplateId", emailTemplateId.HasValue ? (object)emailTemplateId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			// The as-cast binds tighter than ??, so this reads uRL ?? (object)DBNull.Value; null
			// becomes SQL NULL, while an empty string is sent as an empty string.
			cmd.Parameters.Add(CreateNewParameter(cmd, "URL", uRL ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			// InputOutput with a starting value of 0; after the caller executes the command, the
			// value the procedure wrote back can be read from this parameter on the wrapper's
			// DbCommand.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


		/// <summary>
		/// sp_Add_Addresses
		/// </summary>
		/// <param name="fKId"></param>
		/// <param name="entityCode"></param>
		/// <param name="addressTypeCode"></param>
		/// <param name="address1"></param>
		/// <param name="address2"></param>
		/// <param name="address3"></param>
		/// <param name="city"></param>
		/// <param name="state"></param>
		/// <param name="postalCode"></param>
		/// <param name="country"></param>
		/// <param name="updateUserId"></param>
		public static OrmLiteStoredProcedureWrapper  SpAddAddresses(this IDbConnection dbConnection, int? fKId = default(int?), string entityCode = default(string), string addressTypeCode = default(string), string address1 = default(string), string address2 = default(string), string address3 = default(string), string city = default(string), string state = default(string), string postalCode = default(string), string country = default(string), int? updateUserId = default(int?))
		{
			// Every argument is optional, so a call that omits all of them still builds a command
			// in which every input is SQL NULL and only retval holds 0.
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.sp_Add_Addresses";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId.HasValue ? (object)fKId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			// String arguments pass through unchanged apart from null, with no trimming, length
			// check or size limit applied on this side.
			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "AddressTypeCode", addressTypeCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Address1", address1 ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Address2", address2 ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Address3", address3 ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "City", city ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "State", state ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "PostalCode", postalCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Country", country ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			// UpdateUserId follows the same nullable-int mapping as FKId, so an omitted user id
			// reaches the procedure as NULL rather than 0.
			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			// Added after all inputs, as in the other procedures that return a status value.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


		/// <summary>
		/// sp_Add_Alerts
		/// </summary>
		/// <param name="appCode"></param>
		/// <param name="userId"></param>
		/// <param name="title"></param>
		/// <param name="description"></param>
		/// <param name="isEmail"></param>
		/// <param name="isInbox"></param>
		/// <param name="isFax"></param>
		/// <param name="entityCode"></param>
		/// <param name="eventRule"></param>
		/// <param name="updateUserId"></param>
		/// <param name="colName"></param>
		/// <param name="onUpdateValue"></param>
		/// <param name="alertMessage"></param>
		/// <param name="listTypeCode"></param>
		/// <param name="deptId"></param>
		/// <param name="projId"></param>
		public static OrmLiteStoredProcedureWrapper  SpAddAlerts(this IDbConnection dbConnection, string appCode = default(string), int? userId = default(int?), string title = default(string), string description = default(string), string isEmail = default(string), string isInbox = default(string), string isFax = default(string), string entityCode = default(string), string eventRule = default(string), int? updateUserId = default(int?), string colName = default(string), string onUpdateValue = default(string), string alertMessage = default(string), string listTypeCode = default(string), int? deptId = default(int?), int? projId = default(int?))
		{
			// The IsEmail, IsInbox and IsFax flags are typed as strings, so whatever text the
			// caller supplies is sent verbatim as DbType.String.
			DbCommand cmd = dbConnection.CreateCommand() as DbCommand;
			cmd.CommandText = "dbo.sp_Add_Alerts";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction != null ? OrmLiteConfig.TSTransaction as DbTransaction : null;

			// Sixteen inputs are added here in argument order, mixing string codes and nullable
			// ids, followed by retval.
			cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Title", title ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "IsEmail", isEmail ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "IsInbox", isInbox ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "IsFax", isFax ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "EventRule", eventRule ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "ColName", colName ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "OnUpdateValue", onUpdateValue ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "AlertMessage", alertMessage ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", listTypeCode ?? DBNull.Value as object, ParameterDirection.Input, DbType.String, 0));

			// DeptId and ProjId are independent optional ids; either, both or neither may be NULL
			// in the same call.
			cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

			// Seeded with 0 before execution, so if the procedure never assigns it, the caller
			// reads back 0.
			cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

			// The debug line includes every parameter value, including retval's starting 0, since
			// logging happens before execution.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}


	}
}
