/*
 * Builds, but does not run, commands for SQL Server-style stored procedures whose names start with
 * dbo.sp_Delete_, as extension methods on IDbConnection. Each method follows the same fixed
 * sequence: create a command from the connection, point it at the procedure, attach the
 * transaction held in OrmLiteConfig.TSTransaction when one is set, add one input parameter per
 * argument with null mapped to DBNull, log the call, and return an OrmLiteStoredProcedureWrapper.
 * That wrapper holds both an OrmLiteSPStatement and the raw command. Running the command, reading
 * its results and disposing of it are left to the caller.
 */
using System;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Generated from the sp_Delete_Jobs stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteJobs
        (
            this System.Data.IDbConnection dbConnection, 
            int? jobId = null 
        )
        {
            // The cast to DbCommand is needed because the wrapper, the OrmLiteSPStatement and the
            // typed Parameters collection all work with DbCommand rather than IDbCommand. A
            // connection whose provider returns a command that is not a DbCommand throws
            // InvalidCastException here.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            // The name is schema-qualified and passed alone. The provider builds the call from the
            // parameters collection, so this text must hold only the procedure name.
            cmd.CommandText = "dbo.sp_Delete_Jobs";
            // Without StoredProcedure the text would be sent as a batch. The name would then run
            // without its parameters being bound to the procedure's arguments.
            cmd.CommandType = CommandType.StoredProcedure;
            // When OrmLiteConfig.TSTransaction is null the command runs outside any transaction.
            // Otherwise it is enlisted in that transaction, which must belong to the same
            // connection, or the provider rejects the command when it runs. A TSTransaction that
            // is not a DbTransaction throws InvalidCastException.
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // Boxing to object makes a null int? become a null reference, so the ?? operator swaps
            // in DBNull.Value and SQL NULL is sent. For example, jobId = 7 sends 7, and jobId =
            // null sends NULL. What the procedure does with NULL is decided inside the procedure.
            // The last argument passes default(int), which is 0.
            cmd.Parameters.Add(CreateNewParameter(cmd, "JobId", (object)jobId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // Runs after the parameters are added so they show up in the log. The fold starts from
            // an empty string and puts ", " before every item, so the text always starts with a
            // comma. For jobId 7 it logs "dbo.sp_Delete_Jobs: , JobId = '7'". A null argument logs
            // as JobId = '', because DBNull renders as empty text.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Nothing has run at this point. Statement and DbCommand both refer to the same
            // command object, so changes made through one are seen through the other.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_ListManager stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteListManager
        (
            this System.Data.IDbConnection dbConnection, 
            int? listManagerId = null 
        )
        {
            // Uses the same build sequence as SpDeleteJobs, pointed at dbo.sp_Delete_ListManager
            // with a single Int32 key.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_ListManager";
            cmd.CommandType = CommandType.StoredProcedure;
            // The transaction is read from the shared OrmLiteConfig setting each time a command is
            // built. A transaction set after this call is not picked up by the returned command.
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // A null listManagerId reaches the procedure as NULL rather than being left out,
            // because the parameter is always added.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListManagerId", (object)listManagerId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_ListManagerWithCascades stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteListManagerWithCascades
        (
            this System.Data.IDbConnection dbConnection, 
            string listTypeCode = null 
        )
        {
            // Like the other builders, this one takes a code string rather than an integer id.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_ListManagerWithCascades";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // Uses DbType.String, so the value goes as a Unicode string parameter. A null
            // listTypeCode is sent as NULL, but an empty string is passed through as given.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", (object)listTypeCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, default(int)));
            // Logs the string inside single quotes. A code that itself contains a quote is written
            // as it is.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_Lists stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteLists
        (
            this System.Data.IDbConnection dbConnection, 
            int? listId = null 
        )
        {
            // Builds dbo.sp_Delete_Lists with one Int32 input, ListId.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Lists";
            cmd.CommandType = CommandType.StoredProcedure;
            // Has the same transaction rule as the other builders: enlisted only when
            // OrmLiteConfig.TSTransaction is non-null.
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // The parameter name has no prefix. It has to match the procedure's own parameter name
            // after any prefixing done in CreateNewParameter.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListId", (object)listId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_Lists_LOCALAttributes stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteListsLOCALAttributes
        (
            this System.Data.IDbConnection dbConnection, 
            int? listId = null 
,            string entityCode = null 
        )
        {
            // Builds a command with two parameters. Both are optional and independent, so any mix
            // of null and non-null values can be sent.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Lists_LOCALAttributes";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // The parameters are added in declaration order, ListId then EntityCode. The log
            // follows that order.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListId", (object)listId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // EntityCode is typed as a string. A null entityCode becomes NULL, just as a null
            // listId does.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, default(int)));
            // With both arguments set, for example ListId 3 and EntityCode "X", the log reads
            // "dbo.sp_Delete_Lists_LOCALAttributes: , ListId = '3', EntityCode = 'X'".
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_Messages stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteMessages
        (
            this System.Data.IDbConnection dbConnection, 
            int? messageId = null 
        )
        {
            // Builds dbo.sp_Delete_Messages with one Int32 input, MessageId.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Messages";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // Calling with no argument sends MessageId as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "MessageId", (object)messageId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_Notes stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteNotes
        (
            this System.Data.IDbConnection dbConnection, 
            int? notesId = null 
        )
        {
            // Builds dbo.sp_Delete_Notes with one Int32 input, NotesId.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Notes";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // The parameter is named NotesId, matching the argument notesId.
            cmd.Parameters.Add(CreateNewParameter(cmd, "NotesId", (object)notesId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonAddresses stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonAddresses
        (
            this System.Data.IDbConnection dbConnection, 
            int? userId = null 
,            int? seq = null 
        )
        {
            // Builds a command keyed by two Int32 inputs, UserId and Seq.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonAddresses";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // UserId is added first and Seq second. Each null argument is sent as NULL on its own,
            // so a call with only userId sends Seq as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // Seq is typed Int32 like UserId. Only the procedure decides whether NULL here widens
            // the delete.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Seq", (object)seq ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonCalendarNonWorkDays stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonCalendarNonWorkDays
        (
            this System.Data.IDbConnection dbConnection, 
            int? personCalendarNonWorkDayId = null 
        )
        {
            // Builds dbo.sp_Delete_PersonCalendarNonWorkDays with one Int32 input.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonCalendarNonWorkDays";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // The parameter name matches the argument with its first letter raised to upper case.
            // The same pattern holds for every parameter in these builders.
            cmd.Parameters.Add(CreateNewParameter(cmd, "PersonCalendarNonWorkDayId", (object)personCalendarNonWorkDayId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonCalendarWorkDays stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonCalendarWorkDays
        (
            this System.Data.IDbConnection dbConnection, 
            int? personCalendarWorkDayId = null 
        )
        {
            // Matches the non-work-day builder above, but targets
            // dbo.sp_Delete_PersonCalendarWorkDays.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonCalendarWorkDays";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // A null personCalendarWorkDayId is sent as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "PersonCalendarWorkDayId", (object)personCalendarWorkDayId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonDepts stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonDepts
        (
            this System.Data.IDbConnection dbConnection, 
            int? userId = null 
,            int? deptId = null 
        )
        {
            // Builds a command with two Int32 inputs, UserId and DeptId, added in that order.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonDepts";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // UserId goes in the first parameter slot. It is always added, even when null.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // DeptId goes in the second slot. A null deptId is sent as NULL on its own, whatever
            // userId holds.
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonPrivs stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonPrivs
        (
            this System.Data.IDbConnection dbConnection, 
            int? userId = null 
,            int? projId = null 
,            string entityCode = null 
,            int? updateUserId = null 
        )
        {
            // Builds a command with four inputs: three Int32 values and one string.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonPrivs";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // UserId and ProjId are added before EntityCode, matching the method's argument order.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // EntityCode is the only string among the four parameters and is typed DbType.String.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", (object)entityCode ?? DBNull.Value, ParameterDirection.Input, DbType.String, default(int)));
            // UpdateUserId is added last. Like the others, null becomes NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // The log lists all four parameters in the order they were added, each one in quotes.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_Persons stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersons
        (
            this System.Data.IDbConnection dbConnection, 
            int? userId = null 
,            int? deptId = null 
,            int? projId = null 
,            int? updateUserId = null 
        )
        {
            // Builds dbo.sp_Delete_Persons with four Int32 inputs.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_Persons";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // Four parameters are added in a fixed order: UserId, DeptId, ProjId, then
            // UpdateUserId. Any of them may be NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", (object)userId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", (object)deptId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", (object)projId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            // UpdateUserId is passed as a normal input with nothing special about it. For example,
            // a call with only userId 10 logs "UserId = '10', DeptId = '', ProjId = '',
            // UpdateUserId = ''" after the leading comma.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", (object)updateUserId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Generated from the sp_Delete_PersonSecurityGroups stored procedure
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeletePersonSecurityGroups
        (
            this System.Data.IDbConnection dbConnection, 
            int? personSecurityGroupId = null 
        )
        {
            // Builds dbo.sp_Delete_PersonSecurityGroups with one Int32 input.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Delete_PersonSecurityGroups";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction == null ? null : (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction;

            // A null personSecurityGroupId is sent as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "PersonSecurityGroupId", (object)personSecurityGroupId ?? DBNull.Value, ParameterDirection.Input, DbType.Int32, default(int)));
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // As with every builder here, the command is returned without being run or disposed.
            // The caller owns it from this point on.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new ServiceStack.OrmLite.OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
    }
}
