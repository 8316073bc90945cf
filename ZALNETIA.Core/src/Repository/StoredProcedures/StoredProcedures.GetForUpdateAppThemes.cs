/*
 * Builds ready-to-run stored procedure calls as IDbConnection extension methods, one per
 * dbo.sp_GetForUpdate_* procedure, each taking a single optional Int32 key. Every method follows
 * the same order: create a command from the connection, name the procedure, attach whatever
 * transaction OrmLiteConfig.TSTransaction holds, add the key (null sent as DBNull), write a debug
 * log line, and wrap the command in an OrmLiteStoredProcedureWrapper. No method here executes the
 * command; the caller runs it through the returned wrapper and owns the command afterward.
 * CreateNewParameter and Log come from other parts of the partial class.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System.Linq;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;
    using System.Data;
    using System.Data.Common;
    
    public static partial class StoredProcedures 
    {
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AppThemes with AppThemeId. Calling it with no argument
        /// sends a database NULL for the key rather than skipping the parameter. The other methods
        /// in this class repeat these steps, so a change to this one usually has to be made in all
        /// of them.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAppThemes(this IDbConnection dbConnection,
            int? appThemeId = null
        )
        {
            // CreateCommand returns IDbCommand, and the explicit cast turns it into the DbCommand
            // handed to OrmLiteSPStatement and the wrapper. A provider whose command does not
            // derive from DbCommand makes this cast throw InvalidCastException before anything
            // else happens.
            var command = (DbCommand)dbConnection.CreateCommand();
            
            // Only the schema-qualified procedure name goes into CommandText. Because CommandType
            // is StoredProcedure, the provider invokes it by name with the attached parameters
            // instead of treating the text as a SQL batch.
            command.CommandText = @"dbo.sp_GetForUpdate_AppThemes";
            command.CommandType = CommandType.StoredProcedure;
            // Casting a null TSTransaction gives null, so with no ambient transaction the command
            // runs without one. A non-null value that is not a DbTransaction throws
            // InvalidCastException here.
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The cast to object comes before ?? so that a null int? falls through to
            // DBNull.Value. For example, appThemeId = 7 passes the boxed 7, while appThemeId =
            // null passes DBNull.Value, which providers send as SQL NULL.
            command.Parameters.Add(CreateNewParameter(command, "AppThemeId", (object)appThemeId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // The Aggregate starts from an empty seed and puts ", " before every item, so the text
            // after the colon always begins with a comma. For key 7 the line reads
            // "dbo.sp_GetForUpdate_AppThemes: , AppThemeId = '7'". For a null key, DBNull.Value
            // formats as an empty string and the line ends "AppThemeId = ''".
            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            // The command is returned unexecuted and undisposed, both as the wrapper's DbCommand
            // and inside its OrmLiteSPStatement. Both hold the same object, so parameter changes
            // made through either are seen by the other.
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AppThemeSettings with AppThemeSettingId. The steps, the
        /// null handling and the log format are the same as for AppThemes.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAppThemeSettings(this IDbConnection dbConnection,
            int? appThemeSettingId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_AppThemeSettings";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null appThemeSettingId becomes DBNull.Value, so it logs as "AppThemeSettingId =
            // ''".
            command.Parameters.Add(CreateNewParameter(command, "AppThemeSettingId", (object)appThemeSettingId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Attachments with AttachmentId. It enlists in the current
        /// TSTransaction and returns the command unexecuted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAttachments(this IDbConnection dbConnection,
            int? attachmentId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Attachments";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null attachmentId goes to the procedure as NULL. Whatever the procedure returns
            // for that case decides the result.
            command.Parameters.Add(CreateNewParameter(command, "AttachmentId", (object)attachmentId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AutomationHosts with AutomationHostId. The command uses the
        /// same TSTransaction cast, so it throws under the same conditions as the other methods.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAutomationHosts(this IDbConnection dbConnection,
            int? automationHostId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_AutomationHosts";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A value such as 12 logs as "dbo.sp_GetForUpdate_AutomationHosts: , AutomationHostId
            // = '12'".
            command.Parameters.Add(CreateNewParameter(command, "AutomationHostId", (object)automationHostId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AutomationRuns with AutomationRunId. It builds the command
        /// only; the caller executes and disposes it.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAutomationRuns(this IDbConnection dbConnection,
            int? automationRunId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_AutomationRuns";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The parameter is an Int32 input. A run key that does not fit in int cannot be passed
            // through this method.
            command.Parameters.Add(CreateNewParameter(command, "AutomationRunId", (object)automationRunId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AutomationSchedules. Unlike the other methods in this
        /// class, its parameter name is the bare Id rather than one built from the entity name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAutomationSchedules(this IDbConnection dbConnection,
            int? id = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_AutomationSchedules";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The name given to CreateNewParameter here is "Id". Matching it to the procedure's
            // parameter relies on this exact string, so keep it in step with the procedure when
            // renaming either.
            command.Parameters.Add(CreateNewParameter(command, "Id", (object)id ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_AutomationTestItems with AutomationTestItemId, using the
        /// same build, log and wrap sequence.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateAutomationTestItems(this IDbConnection dbConnection,
            int? automationTestItemId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_AutomationTestItems";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null automationTestItemId sends NULL, which appears as an empty value in the debug
            // log.
            command.Parameters.Add(CreateNewParameter(command, "AutomationTestItemId", (object)automationTestItemId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Bugs with BugId. It returns the wrapper without touching
        /// the database.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateBugs(this IDbConnection dbConnection,
            int? bugId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Bugs";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // For bugId = 5 the log line reads "dbo.sp_GetForUpdate_Bugs: , BugId = '5'". For null
            // it reads "BugId = ''".
            command.Parameters.Add(CreateNewParameter(command, "BugId", (object)bugId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Bulletins with BulletinId. Like the others, it depends on
        /// OrmLiteConfig.TSTransaction at call time, not at execution time.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateBulletins(this IDbConnection dbConnection,
            int? bulletinId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Bulletins";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null bulletinId becomes DBNull.Value before the parameter is created.
            command.Parameters.Add(CreateNewParameter(command, "BulletinId", (object)bulletinId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_CalendarDelegations. The key it passes is named
        /// SecurityGroupId rather than one built from the procedure's entity name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCalendarDelegations(this IDbConnection dbConnection,
            int? securityGroupId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_CalendarDelegations";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The value passed is the securityGroupId argument, and null becomes DBNull.Value as
            // in the other methods.
            command.Parameters.Add(CreateNewParameter(command, "SecurityGroupId", (object)securityGroupId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_CalendarFields with CalendarFieldId, using the same command
        /// setup as the rest of the class.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCalendarFields(this IDbConnection dbConnection,
            int? calendarFieldId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_CalendarFields";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The value is an Int32 input, and null is sent as NULL.
            command.Parameters.Add(CreateNewParameter(command, "CalendarFieldId", (object)calendarFieldId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_CalendarItemTypes with CalendarItemTypeId. The command is
        /// not executed here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCalendarItemTypes(this IDbConnection dbConnection,
            int? calendarItemTypeId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_CalendarItemTypes";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null calendarItemTypeId logs as "CalendarItemTypeId = ''" after the leading comma.
            command.Parameters.Add(CreateNewParameter(command, "CalendarItemTypeId", (object)calendarItemTypeId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Calendars with CalendarId, enlisting in whatever
        /// transaction TSTransaction holds when this is called.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCalendars(this IDbConnection dbConnection,
            int? calendarId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Calendars";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The cast to object before ?? is what lets a null calendarId become DBNull.Value.
            command.Parameters.Add(CreateNewParameter(command, "CalendarId", (object)calendarId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_ColumnWorkflows. The parameter name it passes is
        /// ColWorkflowId, spelled differently from the procedure's ColumnWorkflows.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateColumnWorkflows(this IDbConnection dbConnection,
            int? colWorkflowId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_ColumnWorkflows";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // The string "ColWorkflowId" is passed exactly as written, so renaming it here or in
            // the procedure alone changes which parameter the value binds to.
            command.Parameters.Add(CreateNewParameter(command, "ColWorkflowId", (object)colWorkflowId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Companies with CompanyId and returns the unexecuted command
        /// inside the wrapper.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateCompanies(this IDbConnection dbConnection,
            int? companyId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Companies";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null companyId goes to the procedure as NULL.
            command.Parameters.Add(CreateNewParameter(command, "CompanyId", (object)companyId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
        
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Contacts with ContactId. It follows the same sequence of
        /// create, configure, add key, log and wrap.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateContacts(this IDbConnection dbConnection,
            int? contactId = null
        )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            
            command.CommandText = @"dbo.sp_GetForUpdate_Contacts";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // For contactId = 3 the parameter value is the boxed 3, which logs as "ContactId =
            // '3'".
            command.Parameters.Add(CreateNewParameter(command, "ContactId", (object)contactId ?? System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{command.CommandText}: " 
                + $"{command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            
            // As in every method here, the caller receives the only reference to the command and
            // is responsible for running it and releasing it.
            return new OrmLiteStoredProcedureWrapper {
                Statement = new OrmLiteSPStatement(command),
                DbCommand = command
            };
        }
    }
}
