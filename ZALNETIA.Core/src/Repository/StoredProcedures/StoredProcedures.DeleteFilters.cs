/*
 * Builds, for each of several SQL Server stored procedures whose names begin with sp_Delete, a
 * command that has not yet been run, and hands it back inside an OrmLiteStoredProcedureWrapper.
 * Each extension method on IDbConnection follows the same steps in the same order. It creates a
 * command from the connection, names the procedure and marks the command as a stored procedure
 * call, and joins the shared OrmLiteConfig.TSTransaction when one is set. It then adds one input
 * parameter per argument, with null sent as DBNull.Value, and writes a debug line listing the
 * parameters. Nothing runs here, so the caller runs the returned wrapper or its DbCommand.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ServiceStack.OrmLite.SqlServer;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
        using System;
        using System.Data;
        using System.Data.Common;
        using System.Linq;
        
        using ServiceStack.Logging;
        using ServiceStack.OrmLite;
        using ServiceStack.OrmLite.SqlServer;
        
        public static partial class StoredProcedures
        {
/// <summary>
/// Prepares dbo.sp_Delete_FastEditAudits with a single Int32 key, FastEditAuditId; leaving the
/// argument out sends NULL for it.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFastEditAudits(this IDbConnection dbConnection,
    Int32? fastEditAuditId = null)
{
    // The cast to DbCommand gives access to the DbParameter-typed collection and to a
    // DbTransaction-typed Transaction property; a provider whose command is not a DbCommand throws
    // InvalidCastException here.
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FastEditAudits";
    // With CommandType.StoredProcedure the CommandText is taken as a procedure name and not parsed
    // as SQL, so the parameters below are bound to that procedure.
    dbCommand.CommandType = CommandType.StoredProcedure;
    // When OrmLiteConfig.TSTransaction is set, the command is enlisted so that this delete commits
    // or rolls back with the other work in that transaction. Otherwise it runs outside any
    // transaction. The cast throws if the stored transaction is not a DbTransaction.
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    // A null argument becomes DBNull.Value, so the parameter is still sent but as SQL NULL rather
    // than being left off. For example, fastEditAuditId 42 is boxed and sent as 42. How NULL is
    // handled is up to the procedure.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FastEditAuditId", fastEditAuditId.HasValue ? (object) fastEditAuditId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // Builds one debug line by folding the parameters over an empty seed, so every entry, the
    // first included, is prefixed with ", ". With id 42 the text is "dbo.sp_Delete_FastEditAudits:
    // , FastEditAuditId = '42'". Values go into the log as plain text.
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    // Returns the command without running it. The wrapper holds both an OrmLiteSPStatement over
    // the command and the DbCommand itself, and the caller takes ownership of that single command.
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_FieldBasedValues, which is targeted by a form name, a column name and an
/// Int32 id rather than by one key; each of the three may be null on its own.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFieldBasedValues(this IDbConnection dbConnection,
    string linkedFormName = null, string linkedColName = null, Int32? linkedId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FieldBasedValues";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    // Strings are checked with != null rather than HasValue, so any non-null string is sent
    // exactly as given, typed DbType.String.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedFormName", linkedFormName != null ? (object) linkedFormName : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedColName", linkedColName != null ? (object) linkedColName : DBNull.Value, ParameterDirection.Input, DbType.String, 0));
    
    // LinkedId is added third. The parameters keep the order in which they are added, which is
    // also the order they appear in the debug line.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedId", linkedId.HasValue ? (object) linkedId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // For example, linkedFormName "F", linkedColName "C" and linkedId 3 log as
    // "dbo.sp_Delete_FieldBasedValues: , LinkedFormName = 'F', LinkedColName = 'C', LinkedId =
    // '3'".
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_FileExchanges, keyed by one Int32 FileId.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFileExchanges(this IDbConnection dbConnection,
    Int32? fileId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FileExchanges";
    dbCommand.CommandType = CommandType.StoredProcedure;
    // Takes the same optional enlistment in the shared transaction as every other method here, so
    // a batch of these deletes can be run as one unit.
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileId", fileId.HasValue ? (object) fileId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_FilterItems, keyed by the pair FilterId and Seq; each is converted to
/// NULL on its own.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFilterItems(this IDbConnection dbConnection,
    Int32? filterId = null, Int32? seq = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FilterItems";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FilterId", filterId.HasValue ? (object) filterId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // With filterId 7 and seq 2, the command carries FilterId = 7 then Seq = 2. Dropping either
    // argument still sends that parameter, as NULL.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Seq", seq.HasValue ? (object) seq.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_Filters with a single FilterId; it is separate from the FilterItems
/// method above and does not build its command.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFilters(this IDbConnection dbConnection, Int32? filterId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_Filters";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FilterId", filterId.HasValue ? (object) filterId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_FilterXEntities, keyed by one Int32 FilterXEntityId.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFilterXEntities(this IDbConnection dbConnection,
    Int32? filterXEntityId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FilterXEntities";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FilterXEntityId", filterXEntityId.HasValue ? (object) filterXEntityId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

public static OrmLiteStoredProcedureWrapper SpDeleteFolders(this IDbConnection dbConnection, Int32? @folderId = null,
    Int32? updateUserId = null, Int32? projId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_Folders";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    // The parameter name is passed as "FolderId" without a leading @, the same as every other
    // parameter in this class.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FolderId", @folderId.HasValue ? (object) @folderId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // ProjId is the last of three independent Int32 inputs, and any subset of them may be NULL.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_ForumMemberByProject, which takes UserId, DeptId and ProjId instead of a
/// single member key.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteForumMemberByProject(this IDbConnection dbConnection,
    Int32? userId = null, Int32? deptId = null, Int32? projId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_ForumMemberByProject";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId.HasValue ? (object) userId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", deptId.HasValue ? (object) deptId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // For example, userId 5 and projId 9 with deptId omitted send UserId = 5, DeptId as NULL and
    // ProjId = 9.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_ForumMembers, keyed by one Int32 ForumMemberId; it sits beside the
/// by-project variant above.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteForumMembers(this IDbConnection dbConnection,
    Int32? forumMemberId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_ForumMembers";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ForumMemberId", forumMemberId.HasValue ? (object) forumMemberId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_Forums with ForumId, UpdateUserId and ProjId. Its parameter list matches
/// the Folders method in both order and types.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteForums(this IDbConnection dbConnection, Int32? forumId = null,
    Int32? updateUserId = null, Int32? projId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_Forums";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ForumId", forumId.HasValue ? (object) forumId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // The log line lists ForumId, UpdateUserId and ProjId in the order they were added.
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_FunctionalSpecs with FunctSpecId, UpdateUserId and ProjId, all Int32 and
/// each converted to NULL when absent.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteFunctionalSpecs(this IDbConnection dbConnection,
    Int32? functSpecId = null, Int32? updateUserId = null, Int32? projId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_FunctionalSpecs";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FunctSpecId", functSpecId.HasValue ? (object) functSpecId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object) projId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_GalleryItems with GalleryItemId and UpdateUserId. Unlike the
/// three-argument methods, it sends no ProjId.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteGalleryItems(this IDbConnection dbConnection,
    Int32? galleryItemId = null, Int32? updateUserId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_GalleryItems";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "GalleryItemId", galleryItemId.HasValue ? (object) galleryItemId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // With galleryItemId 12 and updateUserId 4, the command carries GalleryItemId = 12 then
    // UpdateUserId = 4.
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object) updateUserId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_Grids, keyed by one Int32 GridId.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteGrids(this IDbConnection dbConnection, Int32? gridId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_Grids";
    dbCommand.CommandType = CommandType.StoredProcedure;
    // The transaction is read from the shared static at the moment the command is built, so a
    // transaction started after this call is not attached to the command.
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "GridId", gridId.HasValue ? (object) gridId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}

/// <summary>
/// Prepares dbo.sp_Delete_Invitations, keyed by one Int32 InvitationId.
/// </summary>
public static OrmLiteStoredProcedureWrapper SpDeleteInvitations(this IDbConnection dbConnection,
    Int32? invitationId = null)
{
    var dbCommand = (DbCommand) dbConnection.CreateCommand();
    dbCommand.CommandText = "dbo.sp_Delete_Invitations";
    dbCommand.CommandType = CommandType.StoredProcedure;
    dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) OrmLiteConfig.TSTransaction : null;
    
    dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "InvitationId", invitationId.HasValue ? (object) invitationId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
    
    // With invitationId 8, the debug line reads "dbo.sp_Delete_Invitations: , InvitationId = '8'".
    Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
    
    // As with every method here, the delete has not run yet. It happens only when the caller runs
    // the returned wrapper, and the caller also owns the command from then on.
    return new OrmLiteStoredProcedureWrapper
    {
        Statement = new OrmLiteSPStatement((IDbCommand) dbCommand),
        DbCommand = dbCommand
    };
}
        }
        
}
