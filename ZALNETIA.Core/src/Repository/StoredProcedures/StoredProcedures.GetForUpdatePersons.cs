/*
 * Builds ready-to-run ADO.NET commands for a family of stored procedures as extension methods on
 * IDbConnection, one method per procedure. Every method follows the same steps: it creates a
 * command on the given connection and sets the procedure name. It attaches the ambient transaction
 * from OrmLiteConfig.TSTransaction when one is set and adds typed input parameters, with null
 * arguments mapped to DBNull.Value. It then writes the procedure name and parameter values to the
 * debug log and returns the command inside an OrmLiteStoredProcedureWrapper. The methods share no
 * state of their own; the only shared input is the static transaction setting, read at the moment
 * each command is built.
 */
using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ZALNETIA.Common.Exceptions;
using ServiceStack.Logging;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
	public static partial class StoredProcedures
	{
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonCalendarWorkDays(this IDbConnection dbConnection, int? personCalendarWorkDayId = default(int?))
		{
			// CreateCommand returns IDbCommand, and the explicit cast throws InvalidCastException
			// if the connection's provider does not produce a DbCommand. The cast is needed
			// because the wrapper and the Transaction assignment below work with the DbCommand and
			// DbTransaction types.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			// With CommandType.StoredProcedure the text is treated as a procedure name, not as
			// SQL, so it must match the procedure name in the database exactly, including the dbo
			// schema prefix.
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonCalendarWorkDays";
			dbCommand.CommandType = CommandType.StoredProcedure;
			// The transaction is read when the command is built, not when it runs, so a
			// transaction set or cleared afterwards does not affect this command. When none is set
			// the command runs outside any transaction. The cast throws if the stored transaction
			// is not a DbTransaction.
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// A null argument is sent as DBNull.Value so the procedure receives SQL NULL, because
			// a parameter whose Value is C# null is not treated as NULL by ADO.NET. The (object)
			// cast gives both branches of the conditional the same type. For example, 42 becomes a
			// boxed Int32 42, and null becomes DBNull.Value.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PersonCalendarWorkDayId", personCalendarWorkDayId != null ? personCalendarWorkDayId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			// Aggregate starts from an empty string and puts ", " before every entry, so the
			// logged text begins with a comma. For example, id 42 logs
			// "dbo.sp_GetForUpdate_PersonCalendarWorkDays: , PersonCalendarWorkDayId = '42'". A
			// null argument logs as '' because DBNull.Value converts to an empty string.
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			// The statement and the wrapper's DbCommand property refer to the same command object,
			// so parameter changes made through one are seen through the other. The command is not
			// disposed here; whoever receives the wrapper owns it.
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonDepts(this IDbConnection dbConnection, int? userId = default(int?), int? deptId = default(int?))
		{
			// Same construction as above, but with two filters that are null-mapped independently,
			// so any mix of supplied and omitted ids is allowed.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonDepts";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// Parameters are added in declaration order, UserId then DeptId, which is also the
			// order in which they appear in the debug log.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId != null ? userId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			// With userId 7 and deptId null, the procedure receives UserId = 7 and DeptId = NULL,
			// and the log shows "DeptId = ''".
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", deptId != null ? deptId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonPrivs(this IDbConnection dbConnection, int? userId = default(int?), int? projId = default(int?), string entityCode = default(string))
		{
			// Takes three arguments, two integer ids and one string code, each null-mapped on its
			// own.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonPrivs";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId != null ? userId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId != null ? projId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			// Only null is turned into DBNull.Value; an empty string passes through unchanged as
			// "", so the procedure sees an empty value rather than NULL. DbType.String sends the
			// value as Unicode text.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", entityCode != null ? entityCode : (object)DBNull.Value,ParameterDirection.Input,DbType.String, 0));	
			
			// With userId 3, projId null and entityCode "X", the log reads
			// "dbo.sp_GetForUpdate_PersonPrivs: , UserId = '3', ProjId = '', EntityCode = 'X'".
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersons(this IDbConnection dbConnection, int? userId = default(int?))
		{
			// Same steps for the single-id form keyed on a user id.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Persons";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// The parameter name UserId must match the procedure's parameter name, since it is the
			// only link between this argument and the procedure's input.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId != null ? userId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonSecurityGroups(this IDbConnection dbConnection, int? personSecurityGroupId = default(int?))
		{
			// Builds the command for the security-group variant; only the procedure name and
			// parameter name differ from the methods above.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonSecurityGroups";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// The nullable id may be omitted by callers thanks to its default, in which case NULL
			// is sent.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PersonSecurityGroupId", personSecurityGroupId != null ? personSecurityGroupId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonTasks(this IDbConnection dbConnection, int? personTaskId = default(int?))
		{
			// Same construction, keyed on a person task id.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonTasks";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// A value of 0 is sent as the integer 0, not as NULL; only a missing value becomes
			// NULL.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PersonTaskId", personTaskId != null ? personTaskId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonVariables(this IDbConnection dbConnection, int? userVariableId = default(int?))
		{
			// The method name mentions person variables, but the parameter it sends is named
			// UserVariableId; go by the parameter name when matching the procedure.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PersonVariables";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// Int32 is declared explicitly, so the parameter type does not depend on the provider
			// inferring it from the boxed value.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserVariableId", userVariableId != null ? userVariableId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePostalCodes(this IDbConnection dbConnection, int? postalCodeId = default(int?))
		{
			// Same construction for the postal-code procedure.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PostalCodes";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// Every step before this one is identical across the methods; only this parameter line
			// and the procedure name vary.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PostalCodeId", postalCodeId != null ? postalCodeId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePreferences(this IDbConnection dbConnection, int? preferenceId = default(int?))
		{
			// Same construction for the preferences procedure.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Preferences";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// Omitting preferenceId passes NULL, whose handling is left to the procedure.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "PreferenceId", preferenceId != null ? preferenceId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateProducts(this IDbConnection dbConnection, string appCode = default(string))
		{
			// The only method here whose single argument is a string rather than an integer id.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Products";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// As with EntityCode, null becomes DBNull.Value while an empty string is passed on as
			// an empty string. DbType.String sends the value as Unicode text.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AppCode", appCode != null ? appCode : (object)DBNull.Value,ParameterDirection.Input,DbType.String, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateProjectPlanHours(this IDbConnection dbConnection, int? projPlanHoursId = default(int?))
		{
			// Same construction, keyed on a project plan hours id.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ProjectPlanHours";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// The name ProjPlanHoursId is passed exactly as written and must match the procedure's
			// own parameter name.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjPlanHoursId", projPlanHoursId != null ? projPlanHoursId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateProjectPlans(this IDbConnection dbConnection, int? projPlanId = default(int?))
		{
			// Same construction for the project-plans procedure.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ProjectPlans";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// A null projPlanId is sent as NULL, and the log shows "ProjPlanId = ''".
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjPlanId", projPlanId != null ? projPlanId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateProjectPlanTasks(this IDbConnection dbConnection, int? taskId = default(int?))
		{
			// The procedure refers to project plan tasks, but the key it receives is named TaskId.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_ProjectPlanTasks";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// Same null mapping and Int32 typing as the other id parameters.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TaskId", taskId != null ? taskId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdateProjects(this IDbConnection dbConnection, int? projId = default(int?))
		{
			// Same construction, keyed on a project id.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_Projects";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// The name ProjId matches the one used by the privileges method, but it is bound only
			// to this command.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId != null ? projId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
		/// <exclude />
		public static OrmLiteStoredProcedureWrapper SpGetForUpdatePurgedTrials(this IDbConnection dbConnection, int? trialId = default(int?))
		{
			// The last method follows the identical pattern for the purged-trials procedure.
			var dbCommand = (DbCommand)dbConnection.CreateCommand();
			dbCommand.CommandText = "dbo.sp_GetForUpdate_PurgedTrials";
			dbCommand.CommandType = CommandType.StoredProcedure;
			dbCommand.Transaction = OrmLiteConfig.TSTransaction != null
					? (DbTransaction)OrmLiteConfig.TSTransaction
					: null;
			
			// A null trialId becomes DBNull.Value; any other value, including negatives, is sent
			// as given.
			dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TrialId", trialId != null ? trialId.GetValueOrDefault() : (object)DBNull.Value,ParameterDirection.Input,DbType.Int32, 0));	
			
			// As in the other methods, the log line is written before the wrapper is built, so it
			// records the values as they stood at construction time.
			Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
			
			// The returned wrapper carries the prepared command; ownership and disposal pass to
			// the caller.
			return new OrmLiteStoredProcedureWrapper{  Statement = new OrmLiteSPStatement(dbCommand) ,  DbCommand = dbCommand };
		}
	}
}
