/*
 * Prepares, without running them, stored-procedure commands that fetch rows "for update", one
 * IDbConnection extension method per dbo.sp_GetForUpdate_* procedure. Each method follows the same
 * steps. It creates a DbCommand and sets its procedure name. It enlists the command in the static
 * OrmLiteConfig.TSTransaction when one is set. It adds input parameters through
 * CreateNewParameter, with a null argument becoming DBNull.Value. It logs the call at debug level
 * through Log. Finally it returns an OrmLiteStoredProcedureWrapper that holds the command. Every
 * parameter is optional and defaults to null, so any method can be called with no keys at all.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Builds the command for dbo.sp_GetForUpdate_FilterItems with two optional keys, FilterId
        /// and Seq, each sent as its own Int32 input. Either key may be null on its own, giving
        /// four combinations such as FilterId 5 with Seq NULL. Nothing runs here: the command is
        /// only prepared and handed back, so the caller decides when and how to execute it through
        /// the wrapper.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFilterItems(this IDbConnection dbConnection, int? filterId = null, int? seq = null)
        {
            // The cast requires a connection whose provider returns a DbCommand subclass; a
            // command of any other IDbCommand type makes this line throw InvalidCastException
            // before any parameter is added.
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_FilterItems";
            command.CommandType = CommandType.StoredProcedure;
            // Enlists the command in the static OrmLiteConfig.TSTransaction when one is set, so
            // the read runs inside that transaction; with none set, Transaction is explicitly
            // null. The cast assumes the stored transaction is a DbTransaction, otherwise it
            // throws.
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            // HasValue chooses between the boxed int and DBNull.Value, and the (object) cast gives
            // both branches of the conditional a common type. For example, filterId 7 sends 7,
            // while null sends a database NULL. Every parameter in this file is created with Input
            // direction and size 0.
            command.Parameters.Add(CreateNewParameter(command, "FilterId", filterId.HasValue ? (object)filterId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Seq is added after FilterId, and the collection keeps that insertion order, which is
            // also the order the values appear in the debug line below.
            command.Parameters.Add(CreateNewParameter(command, "Seq", seq.HasValue ? (object)seq.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            // Writes one debug line with the procedure name and each parameter as Name = 'Value',
            // using ParameterName as CreateNewParameter set it. Aggregate starts from string.Empty
            // and puts ", " before every item, so for A = 5 and B = null the text after the colon
            // is ", A = '5', B = ''". DBNull.Value formats as an empty string.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The wrapper receives the same command object twice, once inside the
            // OrmLiteSPStatement and once as DbCommand. The method never disposes it, so the
            // command's lifetime passes to whoever holds the wrapper.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Single-key form for dbo.sp_GetForUpdate_Filters. Omitting filterId sends NULL rather
        /// than leaving the parameter out, so the command always carries exactly one argument.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFilters(this IDbConnection dbConnection, int? filterId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Filters";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "FilterId", filterId.HasValue ? (object)filterId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Folders keyed by FolderId. Like every single-key builder
        /// here, the returned command has exactly one parameter, so it sits at index 0 of
        /// DbCommand.Parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFolders(this IDbConnection dbConnection, int? folderId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Folders";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "FolderId", folderId.HasValue ? (object)folderId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_ForumMembers for one ForumMemberId. The transaction is read
        /// from OrmLiteConfig when the command is built, so a transaction started after this call
        /// is not attached to the command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateForumMembers(this IDbConnection dbConnection, int? forumMemberId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_ForumMembers";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "ForumMemberId", forumMemberId.HasValue ? (object)forumMemberId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Forums. A forumId of 0 is a real value and is sent as 0,
        /// not NULL, because only a missing value maps to DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateForums(this IDbConnection dbConnection, int? forumId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Forums";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "ForumId", forumId.HasValue ? (object)forumId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_FunctionalSpecs for one functional spec key.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateFunctionalSpecs(this IDbConnection dbConnection, int? functSpecId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_FunctionalSpecs";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            // The name FunctSpecId is a literal and is the name the procedure receives. Renaming
            // the C# argument leaves it unchanged, and the literal must keep matching the
            // procedure's own parameter name.
            command.Parameters.Add(CreateNewParameter(command, "FunctSpecId", functSpecId.HasValue ? (object)functSpecId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_GalleryItems keyed by GalleryItemId. Negative ids pass
        /// through unchanged, because no range check is made before the value is placed on the
        /// command.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateGalleryItems(this IDbConnection dbConnection, int? galleryItemId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_GalleryItems";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "GalleryItemId", galleryItemId.HasValue ? (object)galleryItemId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Grids. The dbo schema prefix is part of CommandText, so the
        /// procedure is named with its schema rather than relying on the connection's default.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateGrids(this IDbConnection dbConnection, int? gridId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Grids";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "GridId", gridId.HasValue ? (object)gridId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Invitations for one InvitationId. The debug line is written
        /// when the command is built, not when it runs, so a logged call does not show that the
        /// procedure executed.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateInvitations(this IDbConnection dbConnection, int? invitationId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Invitations";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "InvitationId", invitationId.HasValue ? (object)invitationId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Jobs. Each call creates a new command with its own
        /// parameter collection, so two calls never share a wrapper or its parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateJobs(this IDbConnection dbConnection, int? jobId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Jobs";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "JobId", jobId.HasValue ? (object)jobId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_ListManager, whose procedure name is singular unlike its
        /// neighbours; the literal must match the database object exactly.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateListManager(this IDbConnection dbConnection, int? listManagerId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_ListManager";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "ListManagerId", listManagerId.HasValue ? (object)listManagerId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Lists keyed by ListId, a different procedure and key from
        /// the ListManager builder above.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateLists(this IDbConnection dbConnection, int? listId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Lists";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "ListId", listId.HasValue ? (object)listId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Messages for one MessageId, with null sent as a database
        /// NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateMessages(this IDbConnection dbConnection, int? messageId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Messages";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "MessageId", messageId.HasValue ? (object)messageId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_Notes. Its key parameter is NotesId, plural, matching the
        /// notesId argument.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdateNotes(this IDbConnection dbConnection, int? notesId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_Notes";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "NotesId", notesId.HasValue ? (object)notesId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_PersonAddresses with two independent keys, an Int32 UserId
        /// and a string AddressTypeCode. It is the only builder here that takes a string key.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonAddresses(this IDbConnection dbConnection, int? userId = null, string addressTypeCode = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_PersonAddresses";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "UserId", userId.HasValue ? (object)userId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The null-coalescing keeps any supplied string, including an empty one, and sends
            // NULL only when addressTypeCode is null. So "" and null reach the procedure as
            // different values, and the log shows both as ''.
            command.Parameters.Add(CreateNewParameter(command, "AddressTypeCode", addressTypeCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
        /// <summary>
        /// Prepares dbo.sp_GetForUpdate_PersonCalendarNonWorkDays for one
        /// PersonCalendarNonWorkDayId, following the same build, enlist, log and wrap steps as the
        /// builders above.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetForUpdatePersonCalendarNonWorkDays(this IDbConnection dbConnection, int? personCalendarNonWorkDayId = null)
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_GetForUpdate_PersonCalendarNonWorkDays";
            command.CommandType = CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null
                ? (DbTransaction)OrmLiteConfig.TSTransaction
                : null;

            command.Parameters.Add(CreateNewParameter(command, "PersonCalendarNonWorkDayId", personCalendarNonWorkDayId.HasValue ? (object)personCalendarNonWorkDayId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));


            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }
    }
}
