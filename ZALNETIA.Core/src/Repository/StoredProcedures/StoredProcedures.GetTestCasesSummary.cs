/*
 * Builds a ready-to-run command for each of several SQL stored procedures, without executing any
 * of them. Every method follows the same path. It creates a command from the connection and names
 * the procedure. It enlists the ambient OrmLiteConfig.TSTransaction when one is set. It binds each
 * argument as a typed parameter, turning null into DBNull.Value. It writes the procedure name and
 * parameter values through Log.Debug. It then returns an OrmLiteStoredProcedureWrapper whose
 * Statement and DbCommand both wrap that one command. Running the command is left to the caller,
 * and the only shared state read here is the ambient transaction.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;
using ServiceStack.Logging;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_Get_TestCasesSummary with a single optional project id. Omitting projId
        /// sends SQL NULL rather than 0, so the procedure, not this code, decides what a missing
        /// project means.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetTestCasesSummary(this System.Data.IDbConnection dbConnection, int? projId = default(int? ))
        {
            // The cast requires the provider's IDbConnection.CreateCommand to return a DbCommand
            // subclass; if it returned some other IDbCommand, the cast would throw
            // InvalidCastException before anything is bound.
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Get_TestCasesSummary";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            // The ambient transaction is read when the command is built, not when it runs. A
            // transaction assigned to OrmLiteConfig.TSTransaction after this method returns is not
            // attached to this command.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            // GetValueOrDefault is reached only when HasValue is true, so it yields the real id.
            // The (object) cast gives both branches of the conditional a common type with
            // DBNull.Value. For example, projId 7 binds a boxed Int32 7, and projId null binds
            // DBNull.Value.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           // Aggregate is seeded with string.Empty and puts a comma before every item, so the list
           // always starts with ", " after the colon. For example, projId 7 logs
           // "dbo.sp_Get_TestCasesSummary: , ProjId = '7'". DBNull.Value formats as an empty
           // string, so a null argument logs as ProjId = ''.
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
// Statement and DbCommand both point at the same command instance, so a parameter value changed
// through one is seen through the other.
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Same pattern as SpGetTestCasesSummary with an added user id. The two ids are
        /// independent, so either, both or neither may be sent as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetTestCasesSummaryThisUser(this System.Data.IDbConnection dbConnection, int? projId = default(int? ), int? userId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Get_TestCasesSummaryThisUser";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            // Parameters are appended in argument order, ProjId then UserId. If a provider binds
            // stored-procedure parameters by position rather than by name, this order must match
            // the procedure's declaration.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           // With both ids null the log shows ProjId = '' and UserId = ''. That looks the same as
           // empty strings would, so the log alone cannot tell NULL from an empty value.
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_UploadNotificationList with three optional text arguments. Each
        /// string is tested only against null, so "" is bound as an empty string while null is
        /// bound as NULL, and the procedure receives them as different values.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetUploadNotificationList(this System.Data.IDbConnection dbConnection, string entity = default(string), string appCode = default(string), string deptId = default(string))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Get_UploadNotificationList";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            // Bound as DbType.String with 0 as the final argument, the same as the other String
            // parameters in this file.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Entity", entity != null ? (object)entity : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode != null ? (object)appCode : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            // DeptId is a string here, while SpGetAPIKey binds a parameter of the same name as
            // Int32. A value taken from one call cannot be passed to the other without conversion.
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId != null ? (object)deptId : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_ValidationCodes with three optional strings and an optional project
        /// id. Every argument is independently nullable, so any subset may reach the procedure as
        /// NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetValidationCodes(this System.Data.IDbConnection dbConnection, string appCode = default(string), string validationType = default(string), string code = default(string), int? projId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Get_ValidationCodes";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode != null ? (object)appCode : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "ValidationType", validationType != null ? (object)validationType : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            // As with the other strings, an empty Code is sent as "", not as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Code", code != null ? (object)code : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            // ProjId comes last here but second in SpGetValidationTypes. In each method, parameter
            // order follows that method's own argument list.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_ValidationTypes. Because its arguments are ordered appCode, projId,
        /// validationType, positional calls differ from SpGetValidationCodes even though both
        /// methods take an AppCode, a ProjId and a ValidationType.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetValidationTypes(this System.Data.IDbConnection dbConnection, string appCode = default(string), int? projId = default(int? ), string validationType = default(string))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Get_ValidationTypes";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode != null ? (object)appCode : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "ValidationType", validationType != null ? (object)validationType : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetAPIKey with two optional ids plus an InputOutput parameter named
        /// retval. A value the procedure writes to retval is not in any result set. After execution
        /// it is read from the returned wrapper's DbCommand.Parameters, which is the same command
        /// built here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetAPIKey(this System.Data.IDbConnection dbConnection, int? deptId = default(int? ), int? userId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetAPIKey";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            // retval starts as DBNull.Value and uses DbType.String. It passes -1 as the final
            // argument, whereas every input parameter in this file passes 0. Its log entry always
            // reads retval = '' because logging happens before execution.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", DBNull.Value, System.Data.ParameterDirection.InputOutput, DbType.String,-1));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetDependentEntitiesByHost with one optional Int32 Id. A null id is sent
        /// as NULL, not 0.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDependentEntitiesByHost(this System.Data.IDbConnection dbConnection, int? id = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetDependentEntitiesByHost";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "Id", id.HasValue ? (object)id.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetEntitySecurityPrivileges. getDistinct is a bool?, so callers have
        /// three choices: true, false, or NULL when omitted. For example, true binds as Boolean and
        /// logs as GetDistinct = 'True', while null logs as GetDistinct = ''.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetEntitySecurityPrivileges(this System.Data.IDbConnection dbConnection, int? userId = default(int? ), string entityCode = default(string), bool? getDistinct = default(bool? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetEntitySecurityPrivileges";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode != null ? (object)entityCode : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.String, 0));

            // The HasValue test distinguishes null from false; passing false binds an explicit
            // false, not NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "GetDistinct", getDistinct.HasValue ? (object)getDistinct.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Boolean, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetExpiredPersonLogins with an optional row limit. The code applies no
        /// range check: 0 and negative values are bound as given, and only null becomes NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetExpiredPersonLogins(this System.Data.IDbConnection dbConnection, int? limit = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetExpiredPersonLogins";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "Limit", limit.HasValue ? (object)limit.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetFieldBasedValues with two text arguments and a project id.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetFieldBasedValues(this System.Data.IDbConnection dbConnection, string entityCode = default(string), int? projId = default(int? ), string colName = default(string))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetFieldBasedValues";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            // EntityCode and ColName are bound as DbType.AnsiString, the non-Unicode string type,
            // unlike the DbType.String used for text parameters elsewhere in this file.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode != null ? (object)entityCode : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.AnsiString, 0));

            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));

            // ColName goes in as an ordinary parameter value, not as part of the command text,
            // which stays the fixed procedure name.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ColName", colName != null ? (object)colName : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.AnsiString, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Addresses with one optional Int32 AddressId. It is the
        /// first of four builders for sp_GetForUpdate_* procedures that differ only in procedure
        /// name and key parameter name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAddresses(this System.Data.IDbConnection dbConnection, int? addressId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetForUpdate_Addresses";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            // A null addressId is bound as NULL; the key is not required to be present or positive
            // before the command is returned.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AddressId", addressId.HasValue ? (object)addressId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Alerts, binding AlertId in the same way as the address key
        /// above.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAlerts(this System.Data.IDbConnection dbConnection, int? alertId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetForUpdate_Alerts";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "AlertId", alertId.HasValue ? (object)alertId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AppSettings with one optional AppSettingId. This name is a
        /// prefix of the next method's procedure name, so the two are easy to confuse when one is
        /// changed.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAppSettings(this System.Data.IDbConnection dbConnection, int? appSettingId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetForUpdate_AppSettings";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppSettingId", appSettingId.HasValue ? (object)appSettingId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AppSettingsHTML with one optional AppSettingHTMLId, bound
        /// as Int32 or NULL like the other single-key builders.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAppSettingsHTML(this System.Data.IDbConnection dbConnection, int? appSettingHTMLId = default(int? ))
        {
            var cmd = (System.Data.Common.DbCommand) dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_GetForUpdate_AppSettingsHTML";
            cmd.CommandType = System.Data.CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null 
                ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction
                : null;
            
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppSettingHTMLId", appSettingHTMLId.HasValue ? (object)appSettingHTMLId.GetValueOrDefault() : DBNull.Value, System.Data.ParameterDirection.Input, System.Data.DbType.Int32, 0));
            
           // Logs, for example, "dbo.sp_GetForUpdate_AppSettingsHTML: , AppSettingHTMLId = '3'"
           // for key 3, with the same leading comma as every other method here.
           Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
           
return new OrmLiteStoredProcedureWrapper
           {
               Statement = new OrmLiteSPStatement(cmd),
               DbCommand = cmd
           }
;
        }

        
    }
}
