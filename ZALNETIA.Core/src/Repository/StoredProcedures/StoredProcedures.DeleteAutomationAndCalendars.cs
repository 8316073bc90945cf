/*
 * Builds, but never runs, commands that call delete stored procedures, as extension methods on an
 * open IDbConnection. Each method follows the same path: create a command, name the procedure,
 * enlist it in OrmLiteConfig.TSTransaction when that shared value is set, add typed input
 * parameters with null mapped to DBNull.Value, write one debug log line, and return the command
 * inside an OrmLiteStoredProcedureWrapper. The transaction is read when the command is built, so a
 * caller must set it first for the call to join it. Running the command and handling its result
 * are left to the caller through the returned wrapper.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ServiceStack.OrmLite;
    
    
    /// <summary>
    /// Class for containing Stored Procedures
    /// </summary>
    public static partial class StoredProcedures
    {
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_AppThemeSettings
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAppThemeSettings(this System.Data.IDbConnection dbConnection, System.Nullable<int> appThemeSettingId=default(int?))
        {
            // The provider's IDbCommand is cast to DbCommand so the DbParameter and DbTransaction
            // members used below are available; a provider whose command does not derive from
            // DbCommand throws InvalidCastException here, before any parameter is built.
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_AppThemeSettings";
            // With CommandType.StoredProcedure the CommandText is read as a procedure name rather
            // than as SQL text, so the schema-qualified name above must match the procedure
            // exactly.
            cmd.CommandType = CommandType.StoredProcedure;
            // OrmLiteConfig.TSTransaction is read once, at build time; a transaction set after
            // this method returns does not reach this command, and a non-null value that is not a
            // DbTransaction makes the cast throw.
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
    // A null argument becomes DBNull.Value, so the procedure receives SQL NULL rather than a
    // missing parameter. The cast to object gives both branches of the conditional a common type,
    // since int and DBNull share none.
    cmd.Parameters.Add(CreateNewParameter(cmd, "AppThemeSettingId", (appThemeSettingId.HasValue) ? (object) appThemeSettingId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // The Aggregate starts from an empty string and prefixes each item with ", ", so the line
    // always opens with a comma: for id 7 it reads "dbo.sp_Delete_AppThemeSettings: ,
    // AppThemeSettingId = '7'". A null argument logs as '' because DBNull prints as an empty
    // string.
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // Statement and DbCommand are both set to the same cmd instance, so parameters read
            // back through either property are the ones added above.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            // Nothing has run against the database yet and the command is not disposed here; the
            // caller executes it through the wrapper.
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Attachments
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAttachments(this System.Data.IDbConnection dbConnection, System.Nullable<int> attachmentId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Attachments";
            cmd.CommandType = CommandType.StoredProcedure;
            // As in the other builders, the shared transaction is copied onto the command only
            // when set; with none set the command runs under whatever the connection does by
            // default.
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            cmd.Parameters.Add(CreateNewParameter(cmd, "AttachmentId", (attachmentId.HasValue) ? (object) attachmentId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // For attachmentId 5 the logged text is "dbo.sp_Delete_Attachments: , AttachmentId = '5'";
    // with the default null argument it is "dbo.sp_Delete_Attachments: , AttachmentId = ''".
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Audits
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAudits(this System.Data.IDbConnection dbConnection, System.Nullable<System.DateTime> fromDate=default(System.DateTime?), System.Nullable<System.DateTime> thruDate=default(System.DateTime?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Audits";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // FromDate and ThruDate are sent as DbType.DateTime and checked independently, so
            // passing only one bound still sends the other as NULL; how the procedure treats a
            // NULL bound is decided in the database, not here.
            cmd.Parameters.Add(CreateNewParameter(cmd, "FromDate", (fromDate.HasValue) ? (object) fromDate.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.DateTime, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ThruDate", (thruDate.HasValue) ? (object) thruDate.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.DateTime, 0));
    // string.Format renders each DateTime value with the current culture, so the logged dates vary
    // with the thread culture while the parameter values themselves stay typed.
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // Only the command is captured in the wrapper; the two date arguments exist solely as
            // parameter values from this point on.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_AutomationHosts
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAutomationHosts(this System.Data.IDbConnection dbConnection, System.Nullable<int> automationHostId=default(int?), System.Nullable<int> projId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_AutomationHosts";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // AutomationHostId and ProjId are added in signature order, each carrying its own
            // name; either may be null on its own and is then sent as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AutomationHostId", (automationHostId.HasValue) ? (object) automationHostId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (projId.HasValue) ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // With automationHostId 4 and projId null the log reads "dbo.sp_Delete_AutomationHosts: ,
    // AutomationHostId = '4', ProjId = ''".
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_AutomationRuns
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAutomationRuns(this System.Data.IDbConnection dbConnection, System.Nullable<int> automationRunId=default(int?))
        {
            // The same cast as in the other builders applies: a connection whose command type is
            // not a DbCommand fails here rather than at execution.
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_AutomationRuns";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // A single nullable id is the only input; calling with no argument still builds a
            // valid command that sends NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AutomationRunId", (automationRunId.HasValue) ? (object) automationRunId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // The wrapper is created fresh for each call, so two calls never share a command or
            // its parameter collection.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_AutomationSchedules
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAutomationSchedules(this System.Data.IDbConnection dbConnection, System.Nullable<int> id=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_AutomationSchedules";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The parameter here is named plain "Id", unlike the entity-prefixed names in the
            // other builders, so it must match the procedure's declared parameter under that name.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Id", (id.HasValue) ? (object) id.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // As elsewhere, the wrapper holds the command unexecuted; building it has no effect on
            // the database.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_AutomationTestItems
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAutomationTestItems(this System.Data.IDbConnection dbConnection, System.Nullable<int> automationTestItemId=default(int?), System.Nullable<int> depth=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_AutomationTestItems";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The item id and Depth are passed through as given with no range check in this
            // method, so a zero or negative Depth reaches the procedure unchanged.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AutomationTestItemId", (automationTestItemId.HasValue) ? (object) automationTestItemId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            // Depth is independent of the id: leaving it null sends NULL even when an item id is
            // supplied.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Depth", (depth.HasValue) ? (object) depth.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // For item 9 and depth 2 the log reads "dbo.sp_Delete_AutomationTestItems: ,
    // AutomationTestItemId = '9', Depth = '2'".
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Bugs
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteBugs(this System.Data.IDbConnection dbConnection, System.Nullable<int> bugId=default(int?), System.Nullable<int> updateUserId=default(int?), System.Nullable<int> projId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Bugs";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // Three int inputs are added in the order BugId, UpdateUserId, ProjId, each named,
            // each independently null-mapped.
            cmd.Parameters.Add(CreateNewParameter(cmd, "BugId", (bugId.HasValue) ? (object) bugId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (updateUserId.HasValue) ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (projId.HasValue) ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // Traced for bugId 12, updateUserId null, projId 3: the aggregate builds ", BugId = '12'",
    // then ", UpdateUserId = ''", then ", ProjId = '3'", giving "dbo.sp_Delete_Bugs: , BugId =
    // '12', UpdateUserId = '', ProjId = '3'".
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // The three values travel only inside cmd.Parameters; the wrapper adds no copy of
            // them.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Bulletins
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteBulletins(this System.Data.IDbConnection dbConnection, System.Nullable<int> bulletinId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Bulletins";
            cmd.CommandType = CommandType.StoredProcedure;
            // Enlisting in the shared transaction lets this delete commit or roll back together
            // with other commands built while the same value is set.
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // A null bulletinId is sent as NULL instead of being rejected, so this method accepts
            // any argument, including none.
            cmd.Parameters.Add(CreateNewParameter(cmd, "BulletinId", (bulletinId.HasValue) ? (object) bulletinId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_CalendarDelegations
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCalendarDelegations(this System.Data.IDbConnection dbConnection, System.Nullable<int> calendarDelegationId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_CalendarDelegations";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The id value is boxed into object before it is handed on, which is what lets the
            // conditional pick between it and DBNull.Value.
            cmd.Parameters.Add(CreateNewParameter(cmd, "CalendarDelegationId", (calendarDelegationId.HasValue) ? (object) calendarDelegationId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // The log line lists parameter names exactly as given here, so it shows what the procedure
    // will be sent, not what the database does with it.
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_CalendarFields
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCalendarFields(this System.Data.IDbConnection dbConnection, System.Nullable<int> calendarFieldId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_CalendarFields";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The field id is typed as DbType.Int32 explicitly rather than inferred from the boxed
            // value, so a NULL still goes out as an Int32 parameter.
            cmd.Parameters.Add(CreateNewParameter(cmd, "CalendarFieldId", (calendarFieldId.HasValue) ? (object) calendarFieldId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // Returning the wrapper instead of executing lets the caller choose how to run the
            // command and read any result.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_CalendarItemTypes
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCalendarItemTypes(this System.Data.IDbConnection dbConnection, System.Nullable<int> calendarItemTypeId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_CalendarItemTypes";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // Like the other single-id builders, this adds exactly one input parameter; the
            // default null argument yields a command whose only value is NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "CalendarItemTypeId", (calendarItemTypeId.HasValue) ? (object) calendarItemTypeId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            // cmd is shared by Statement and DbCommand, so disposing or changing it through one
            // property affects the other.
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Calendars
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCalendars(this System.Data.IDbConnection dbConnection, System.Nullable<int> calendarId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Calendars";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The calendar id maps to the CalendarId parameter; null becomes DBNull.Value and any
            // int, zero included, is sent as is.
            cmd.Parameters.Add(CreateNewParameter(cmd, "CalendarId", (calendarId.HasValue) ? (object) calendarId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // For calendarId 0 the log reads "dbo.sp_Delete_Calendars: , CalendarId = '0'", which
    // distinguishes a zero id from the empty '' shown for NULL.
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_ColumnWorkflows
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteColumnWorkflows(this System.Data.IDbConnection dbConnection, System.Nullable<int> colWorkflowId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_ColumnWorkflows";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // The argument colWorkflowId maps to the parameter ColWorkflowId; the names must match
            // the procedure's parameter, not a table column.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ColWorkflowId", (colWorkflowId.HasValue) ? (object) colWorkflowId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            // The command is handed over unexecuted and undisposed, as in each builder above.
            osw.DbCommand = cmd;
          
            return osw;            
        }
        
        /// <summary>
        /// Entity framework support method for dbo.sp_Delete_Companies
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteCompanies(this System.Data.IDbConnection dbConnection, System.Nullable<int> companyId=default(int?), System.Nullable<int> projId=default(int?), System.Nullable<int> updateUserId=default(int?))
        {
            System.Data.Common.DbCommand cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Companies";
            cmd.CommandType = CommandType.StoredProcedure;
            if (OrmLiteConfig.TSTransaction != null) cmd.Transaction = (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction;
            // Here the order is CompanyId, ProjId, UpdateUserId, which differs from the
            // delete-bugs builder; each value is matched by its parameter name rather than by
            // position, so the order in the log differs between the two.
            cmd.Parameters.Add(CreateNewParameter(cmd, "CompanyId", (companyId.HasValue) ? (object) companyId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (projId.HasValue) ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (updateUserId.HasValue) ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, System.Data.DbType.Int32, 0));
    // For companyId 2, projId 3 and updateUserId 8 the log reads "dbo.sp_Delete_Companies: ,
    // CompanyId = '2', ProjId = '3', UpdateUserId = '8'".
    Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            
            OrmLiteStoredProcedureWrapper osw = new OrmLiteStoredProcedureWrapper();
            osw.Statement = new OrmLiteSPStatement(cmd);
            osw.DbCommand = cmd;
          
            // The last builder ends like the others: the caller receives a ready command and
            // decides when, or whether, to run it.
            return osw;            
        }
    }
}
