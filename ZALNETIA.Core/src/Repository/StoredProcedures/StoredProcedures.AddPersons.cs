/*
 * Builds, without running, commands for the stored procedures dbo.sp_Add_Persons,
 * dbo.sp_Add_PersonSecurityGroups, dbo.sp_Add_PersonTasks and dbo.sp_Add_PersonVariables as
 * extension methods on IDbConnection. Each method creates a stored-procedure command and enlists
 * it in OrmLiteConfig.TSTransaction when one is set. It binds every argument as an input
 * parameter, turning null into DBNull, and adds an InputOutput "retval" parameter seeded with 0.
 * It then logs the call through Log.Debug and returns a wrapper holding the command and an
 * OrmLiteSPStatement over it, leaving execution to the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.SqlTypes;
using ServiceStack.OrmLite;
using ServiceStack.Logging;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <summary>
		/// Every argument is optional, but an omitted one is still sent as SQL NULL rather than
		/// left out, so the procedure always receives all 42 named inputs plus retval. dateOfAnniv
		/// and the Is* flags travel as strings, so any date or flag format is up to the caller and
		/// the procedure.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersons(this IDbConnection dbConnection, string password = null, string firstName = null, string mI = null, string lastName = null, string homePhone = null, string workPhone = null, string cellPhone = null, string otherPhone = null, string pager = null, string fax = null, string title = null, string companyName = null, string grouping = null, string subGrouping = null, string email = null, string email2 = null, string webSite = null, string webSite2 = null, string isSecurityAdmin = null, int? projId = null, int? updateUserId = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, string newsletters = null, string spouseName = null, string contactPerson = null, string dateOfAnniv = null, string comments = null, string isSelected = null, string timeZoneCode = null, int? primaryDeptId = null, string isADAccount = null, string aDSearchValue = null, string globalID = null)
		{
			// The cast lets the command take a DbTransaction below. It throws InvalidCastException
			// if the provider's command does not derive from DbCommand.
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_Persons";
			cmd.CommandType = CommandType.StoredProcedure;
			// TSTransaction is read once, here, so a transaction started after this call is not
			// picked up by the returned command. With SqlClient, a command on a connection that
			// has an open transaction must carry it or execution fails.
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
			
			// The (object) cast lets ?? pick between a string and DBNull.Value. In ADO.NET a
			// parameter whose Value is plain null is not sent as SQL NULL, so DBNull.Value is what
			// makes an omitted argument arrive as NULL.
			cmd.Parameters.Add(cmd.CreateNewParameter("Password", (object)password ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("FirstName", (object)firstName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("MI", (object)mI ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("LastName", (object)lastName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("HomePhone", (object)homePhone ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("WorkPhone", (object)workPhone ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("CellPhone", (object)cellPhone ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("OtherPhone", (object)otherPhone ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Pager", (object)pager ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Fax", (object)fax ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Title", (object)title ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("CompanyName", (object)companyName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Grouping", (object)grouping ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("SubGrouping", (object)subGrouping ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Email", (object)email ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Email2", (object)email2 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("WebSite", (object)webSite ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("WebSite2", (object)webSite2 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsSecurityAdmin", (object)isSecurityAdmin ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// A non-null int? boxes to an int here, while null falls through to DBNull.Value, the
			// same as for the string arguments.
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom1", (object)custom1 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom2", (object)custom2 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom3", (object)custom3 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom4", (object)custom4 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom5", (object)custom5 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom6", (object)custom6 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom7", (object)custom7 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom8", (object)custom8 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom9", (object)custom9 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Custom10", (object)custom10 ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Newsletters", (object)newsletters ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("SpouseName", (object)spouseName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("ContactPerson", (object)contactPerson ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateOfAnniv", (object)dateOfAnniv ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("Comments", (object)comments ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsSelected", (object)isSelected ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("TimeZoneCode", (object)timeZoneCode ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// PrimaryDeptId is one of only three integer inputs in this call; the rest, including
			// the flags, are bound as DbType.String.
			cmd.Parameters.Add(cmd.CreateNewParameter("PrimaryDeptId", (object)primaryDeptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsADAccount", (object)isADAccount ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("ADSearchValue", (object)aDSearchValue ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("GlobalID", (object)globalID ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// This is an ordinary named parameter, not ParameterDirection.ReturnValue, so the
			// procedure must declare a matching retval output parameter. After execution its Value
			// holds what the procedure wrote, or 0 if the procedure never set it.
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
			// Builds one line of "name = 'value'" pairs. Aggregate starts from an empty string, so
			// the text begins with a separator, e.g. "dbo.sp_Add_Persons: , Password = '***',
			// FirstName = 'Ann', ...". Only Password is masked; phones, emails and comments appear
			// as given. DBNull prints as empty quotes. The string is built before Log.Debug is
			// called, whatever the log level.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.ParameterName == "Password" ? "***" : x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");
			
			
			// Statement and DbCommand refer to the same command object, so its parameters,
			// including retval, can be read through DbCommand after the statement runs.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}    //sp_Add_Persons
		
		/// <summary>
		/// Sends four integer ids to dbo.sp_Add_PersonSecurityGroups. Each one that is null arrives
		/// as SQL NULL, and the procedure decides whether that is allowed.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonSecurityGroups(this IDbConnection dbConnection, int? userId = null, int? projId = null, int? securityGroupId = null, int? updateUserId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonSecurityGroups";
			cmd.CommandType = CommandType.StoredProcedure;
			// As in the other methods, the transaction is captured at build time, not when the
			// command runs.
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
			
			cmd.Parameters.Add(cmd.CreateNewParameter("UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("SecurityGroupId", (object)securityGroupId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// Seeded with 0 so the parameter has a typed value going in; the procedure's output
			// replaces it on execution.
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
			// No value is masked here, since none of these parameters is Password; all four ids
			// and retval are logged.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");
			
			
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}    //sp_Add_PersonSecurityGroups
		
		/// <summary>
		/// Takes the reminder time twice, once as given and once as server time. No conversion
		/// happens here, so the caller must supply both values consistently.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonTasks(this IDbConnection dbConnection, int? projId = null, int? userId = null, int? taskId = null, DateTime? dateReminder = null, DateTime? dateReminderServerTime = null, int? reminderUnits = null, string reminderDuration = null, string isNotified = null, int? updateUserId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonTasks";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
			
			cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("TaskId", (object)taskId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// If the provider is SqlClient, DbType.DateTime maps to datetime, which rejects dates
			// before 1753. A DateTime.MinValue passed instead of null would then fail at
			// execution, not here.
			cmd.Parameters.Add(cmd.CreateNewParameter("DateReminder", (object)dateReminder ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			cmd.Parameters.Add(cmd.CreateNewParameter("DateReminderServerTime", (object)dateReminderServerTime ?? DBNull.Value, ParameterDirection.Input, DbType.DateTime));
			cmd.Parameters.Add(cmd.CreateNewParameter("ReminderUnits", (object)reminderUnits ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			// ReminderDuration is a string while ReminderUnits is an int, so the pairing of count
			// and unit text is left to the procedure.
			cmd.Parameters.Add(cmd.CreateNewParameter("ReminderDuration", (object)reminderDuration ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("IsNotified", (object)isNotified ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
			// Dates are logged with the current culture's default DateTime format, since
			// string.Format is given no format provider.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");
			
			
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}    //sp_Add_PersonTasks
		
		/// <summary>
		/// Sends a user id, three strings for a variable's token name, friendly name and value, and
		/// separate create and update user ids to dbo.sp_Add_PersonVariables. Both user ids may be
		/// null and are then passed as SQL NULL.
		/// </summary>
		public static OrmLiteStoredProcedureWrapper SpAddPersonVariables(this IDbConnection dbConnection, int? userId = null, string variableTokenName = null, string variableFriendlyName = null, string variableValue = null, int? createUserId = null, int? updateUserId = null)
		{
			var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
			cmd.CommandText = "dbo.sp_Add_PersonVariables";
			cmd.CommandType = CommandType.StoredProcedure;
			cmd.Transaction = OrmLiteConfig.TSTransaction == null ? null : (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
			
			cmd.Parameters.Add(cmd.CreateNewParameter("UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("VariableTokenName", (object)variableTokenName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("VariableFriendlyName", (object)variableFriendlyName ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			// VariableValue is logged below unmasked, like every value in this method.
			cmd.Parameters.Add(cmd.CreateNewParameter("VariableValue", (object)variableValue ?? DBNull.Value, ParameterDirection.Input, DbType.String));
			cmd.Parameters.Add(cmd.CreateNewParameter("CreateUserId", (object)createUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32));
			cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32));
			// The logged text has the same leading ", " as the other methods because Aggregate
			// seeds with an empty string.
			Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");
			
			
			// Nothing has touched the database yet; the caller must execute the returned statement
			// for the procedure to run.
			return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
		}    //sp_Add_PersonVariables
		
	}
}
