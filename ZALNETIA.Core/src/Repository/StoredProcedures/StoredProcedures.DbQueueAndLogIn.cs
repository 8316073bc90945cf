/*
 * Builds stored procedure commands for queues, linked-item drops, paged loads, log-in and log-out,
 * and outgoing sync data, as extension methods on IDbConnection, without running them. Every
 * method follows the same sequence. It creates a command from the connection and names the
 * procedure. It joins OrmLiteConfig.TSTransaction when one is set. It adds one input parameter per
 * argument, sending null as DBNull.Value, then writes a debug line and returns the command inside
 * an OrmLiteStoredProcedureWrapper. Three methods also add an InputOutput parameter named retval,
 * and the caller reads its value from the wrapper's DbCommand after execution; executing and
 * disposing the command are left to whoever receives the wrapper.
 */
using System;
 using System.Collections.Generic;
 using System.Linq;
 using System.Data;
 using ServiceStack.Logging;
 using ServiceStack.OrmLite;
 
namespace ZALNETIA.Core.Repository.StoredProcedures
{
     public static partial class StoredProcedures
     {
                /// <summary>
                /// Prepares the outgoing sync data update but does not execute it. All three
                /// arguments default to null, so a bare call sends DBNull.Value for ConnectId,
                /// OutgoingSyncId and OutgoingSyncType alike.
                /// </summary>
                public static OrmLiteStoredProcedureWrapper SpItgConnectUpdateOutgoingSyncData
          (this IDbConnection dbConnection, Guid? connectId = null, Guid? outgoingSyncId = null, Int32? outgoingSyncType = null)
        {
            // The cast needs the provider's command to derive from DbCommand; any other IDbCommand
            // makes this throw InvalidCastException before a parameter is added. The concrete type
            // is needed because the wrapper and the logging below work with DbCommand and
            // DbParameter.
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgConnect_UpdateOutgoingSyncData";
            cmd.CommandType = CommandType.StoredProcedure;
            // Attaches the transaction held in OrmLiteConfig.TSTransaction so the procedure takes
            // part in whatever unit of work the caller has open; when it is null the command gets
            // no transaction. The cast throws if the stored transaction is not a DbTransaction.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // The (object) cast gives both branches of the conditional the same type,
                    // boxing the Guid when present and otherwise passing DBNull.Value, the ADO.NET
                    // value for SQL NULL; GetValueOrDefault is only reached when HasValue is true,
                    // so it never supplies an empty Guid.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"OutgoingSyncId",outgoingSyncId.HasValue? outgoingSyncId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"OutgoingSyncType",outgoingSyncType.HasValue? outgoingSyncType.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    // retval starts at 0 and is InputOutput, so the procedure's value comes back
                    // in the same parameter object; read it from the wrapper's DbCommand
                    // parameters only after the command has run.
                    cmd.Parameters.Add( CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
                    // Aggregate seeds with an empty string and prefixes every item with ", ", so
                    // with connectId G and the rest null the text is
                    // "dbo.sp_itgConnect_UpdateOutgoingSyncData: , ConnectId = 'G', OutgoingSyncId
                    // = '', OutgoingSyncType = '', retval = '0'". DBNull formats as empty text, so
                    // a null argument shows as ''. Because logging happens before execution,
                    // retval shows its starting value, not the result.
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            // The wrapper holds both an OrmLiteSPStatement over the command and the raw command
            // itself; nothing in this method disposes cmd, so its lifetime follows the wrapper's
            // user.
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Prepares the clear call for one queue key; with no key, QueueKey is sent as NULL and
         /// any meaning of that is decided inside the procedure.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDbQueueClear
          (this IDbConnection dbConnection, String queueKey = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDbQueue_Clear";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // String arguments are tested against null rather than HasValue; an empty
                    // string is sent as an empty string, not as NULL.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"QueueKey",queueKey == null ? (object) DBNull.Value : queueKey,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Dequeue returns its item through retval rather than through a declared result, so
         /// callers must execute the wrapper's command and then read retval. SpItgDbQueuePeek
         /// builds exactly the same parameters for a different procedure.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDbQueueDequeue
          (this IDbConnection dbConnection, String queueKey = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDbQueue_Dequeue";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"QueueKey",queueKey == null ? (object) DBNull.Value : queueKey,ParameterDirection.Input,DbType.String,0));
            
                    // Here retval is a string starting as DBNull.Value, and its final argument is
                    // -1 where the scalar parameters in this file pass 0; after execution it holds
                    // whatever the procedure assigned, which may still be DBNull.
                    cmd.Parameters.Add( CreateNewParameter(cmd, "retval", DBNull.Value, ParameterDirection.InputOutput, DbType.String, -1));
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Enqueue sends key and content as inputs and adds no retval, so nothing comes back
         /// through parameters; callers learn the outcome only from executing the command.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDbQueueEnqueue
          (this IDbConnection dbConnection, String queueKey = null, String content = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDbQueue_Enqueue";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"QueueKey",queueKey == null ? (object) DBNull.Value : queueKey,ParameterDirection.Input,DbType.String,0));
                        // Content goes in as DbType.String with a final argument of 0, unlike the
                        // -1 used for the string retval that Dequeue and Peek read back.
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Content",content == null ? (object) DBNull.Value : content,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Mirrors SpItgDbQueueDequeue parameter for parameter, with only the procedure name
         /// changed, so retval is read the same way after execution.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDbQueuePeek
          (this IDbConnection dbConnection, String queueKey = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDbQueue_Peek";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"QueueKey",queueKey == null ? (object) DBNull.Value : queueKey,ParameterDirection.Input,DbType.String,0));
            
                    // Same string retval setup as Dequeue, starting as DBNull.Value and read back
                    // only after the command has run.
                    cmd.Parameters.Add( CreateNewParameter(cmd, "retval", DBNull.Value, ParameterDirection.InputOutput, DbType.String, -1));
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Drops entity linked items selected by connect id and external id;
         /// SpItgDropLinkedItemByExternalId takes the same two plus SubEntityCode and calls a
         /// different procedure.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDropEntityLinkedItemByExternalId
          (this IDbConnection dbConnection, Guid? connectId = null, String externalId = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDrop_EntityLinkedItem_By_ExternalId";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                        // ExternalId is a string, so the null check sends NULL only for a missing
                        // value; an empty id is passed through as empty.
                        cmd.Parameters.Add(CreateNewParameter(cmd,"ExternalId",externalId == null ? (object) DBNull.Value : externalId,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Same inputs as the entity variant plus SubEntityCode; every argument may be null and
         /// each null becomes DBNull.Value independently.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDropLinkedItemByExternalId
          (this IDbConnection dbConnection, Guid? connectId = null, String externalId = null, String subEntityCode = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDrop_LinkedItem_By_ExternalId";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"ExternalId",externalId == null ? (object) DBNull.Value : externalId,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"SubEntityCode",subEntityCode == null ? (object) DBNull.Value : subEntityCode,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Identifies the item by integer InternalId instead of a string ExternalId; the
         /// parameters are added in the order ConnectId, InternalId, SubEntityCode.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgDropLinkedItemByInternalId
          (this IDbConnection dbConnection, Guid? connectId = null, Int32? internalId = null, String subEntityCode = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgDrop_LinkedItem_By_InternalId";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                        // The Int32? follows the same HasValue pattern as the Guids, so 0 is sent
                        // as 0 and only a missing value becomes NULL.
                        cmd.Parameters.Add(CreateNewParameter(cmd,"InternalId",internalId.HasValue? internalId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"SubEntityCode",subEntityCode == null ? (object) DBNull.Value : subEntityCode,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Paged loading: Table, Fields, Where and OrderBy are sent unchanged as string values,
         /// and this method neither checks nor alters them. For example, SpLoadTop5Pages(20, 5,
         /// "T", "*", null, "Id") sends PageSize 20, PageCount 5, Table T, Fields *, Where as NULL
         /// and OrderBy Id.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpLoadTop5Pages
          (this IDbConnection dbConnection, Int32? pageSize = null, Int32? pageCount = null, String table = null, String fields = null, String where = null, String orderBy = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Load_Top5Pages";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // PageSize and PageCount are sent exactly as given; no range check happens
                    // here, so zero or negative values reach the procedure unchanged.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"PageSize",pageSize.HasValue? pageSize.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"PageCount",pageCount.HasValue? pageCount.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Table",table == null ? (object) DBNull.Value : table,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Fields",fields == null ? (object) DBNull.Value : fields,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Where",where == null ? (object) DBNull.Value : where,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"OrderBy",orderBy == null ? (object) DBNull.Value : orderBy,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds the same six parameters as SpLoadTop5Pages in the same order; the procedure name
         /// is the only difference, so switching between the two changes only which procedure runs.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpLoadTop5PagesNonRobust
          (this IDbConnection dbConnection, Int32? pageSize = null, Int32? pageCount = null, String table = null, String fields = null, String where = null, String orderBy = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Load_Top5Pages_NonRobust";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"PageSize",pageSize.HasValue? pageSize.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"PageCount",pageCount.HasValue? pageCount.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Table",table == null ? (object) DBNull.Value : table,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Fields",fields == null ? (object) DBNull.Value : fields,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"Where",where == null ? (object) DBNull.Value : where,ParameterDirection.Input,DbType.String,0));
                        cmd.Parameters.Add(CreateNewParameter(cmd,"OrderBy",orderBy == null ? (object) DBNull.Value : orderBy,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Log-in sends only UserId and adds no retval, so any result has to come from executing
         /// the returned command.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpLogIn
          (this IDbConnection dbConnection, Int32? userId = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_LogIn";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Log-out mirrors SpLogIn with the procedure name as the only difference; a null userId
         /// is sent as NULL.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpLogOut
          (this IDbConnection dbConnection, Int32? userId = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_LogOut";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            // Like every method here, returns the command without running it, so the log line
            // above records a prepared call, not one that succeeded.
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
     }
}
