/*
 * Builds stored-procedure calls as extension methods on an IDbConnection: recent and recently
 * created items, the list variants of both, sync bookkeeping for a connection id, ending a login,
 * and reading privileges. Every method follows one pattern. It creates a DbCommand on the
 * connection, names the procedure, joins OrmLiteConfig.TSTransaction when one is set, adds one
 * input parameter per argument with null sent as DBNull.Value, logs the call with its values, and
 * returns an OrmLiteStoredProcedureWrapper holding the command. Nothing is executed here; the
 * caller runs the wrapper.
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
         /// Builds a call that reads the recent items of one type (entity code name) for a user
         /// in a project; the caller runs it with ExecuteReturnList.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpGetRecentItems
          (this IDbConnection dbConnection, String itemType = null, Int32? userId = null, Int32? projId = null)
        {
            // The cast to DbCommand lets the following lines work with DbTransaction and
            // DbParameter. It throws InvalidCastException if the connection's command type does
            // not derive from DbCommand.
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_RecentItems";
            cmd.CommandType = CommandType.StoredProcedure;
            // When OrmLiteConfig.TSTransaction is set, the command is attached to it and the
            // procedure runs inside that transaction; otherwise the command gets no transaction.
            // Every method here repeats this step, so a call built while a transaction is open
            // joins it.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // Only a null string becomes DBNull.Value, and any other string is passed as
                    // given. The parameter is always added, so the procedure receives NULL rather
                    // than falling back to a default it declares for that parameter.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ItemType",itemType == null ? (object) DBNull.Value : itemType,ParameterDirection.Input,DbType.String,0));
                    // A nullable int is boxed when it has a value and replaced by DBNull.Value
                    // when it has none. So userId null sends NULL, while userId 0 sends 0.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId",projId.HasValue? projId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    // The log text joins name = 'value' pairs starting from an empty seed, so it
                    // begins with a comma. With itemType null, userId 5 and projId null it reads
                    // "dbo.sp_Get_RecentItems: , ItemType = '', UserId = '5', ProjId = ''",
                    // because DBNull prints as empty text. The string is built on every call, even
                    // when debug output is off, since it is formatted before Log.Debug receives
                    // it.
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            // The command is created here and handed to the wrapper, both inside Statement and as
            // DbCommand. Nothing in this method runs or disposes it, so both are left to whoever
            // uses the wrapper.
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds a call that reads the items of one type most recently created by a user in a
         /// project, at most Limit rows.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpGetRecentlyCreatedItems
          (this IDbConnection dbConnection, String itemType = null, Int32? userId = null, Int32? projId = null, Int32? limit = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_RecentlyCreatedItems";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ItemType",itemType == null ? (object) DBNull.Value : itemType,ParameterDirection.Input,DbType.String,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId",projId.HasValue? projId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    // Limit is sent unchanged, so 0 or a negative number reaches the procedure as
                    // it is, and a null limit sends NULL. How either case is treated is decided by
                    // the procedure.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"Limit",limit.HasValue? limit.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds a call that reads the recent items of the list given by ListManagerId for a
         /// user in a project.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpGetRecentListItems
          (this IDbConnection dbConnection, Int32? listManagerId = null, Int32? userId = null, Int32? projId = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_RecentListItems";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // The list variants take an int ListManagerId instead of the ItemType string,
                    // so a null id sends NULL and 0 sends 0, as with the other ints.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ListManagerId",listManagerId.HasValue? listManagerId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId",projId.HasValue? projId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds a call that reads the list items most recently created by a user in a project,
         /// at most Limit rows.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpGetRecentlyCreatedListItems
          (this IDbConnection dbConnection, Int32? listManagerId = null, Int32? userId = null, Int32? projId = null, Int32? limit = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_RecentlyCreatedListItems";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ListManagerId",listManagerId.HasValue? listManagerId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId",projId.HasValue? projId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"Limit",limit.HasValue? limit.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds, but does not run, a call to dbo.sp_itgConnect_UpdateLastSyncTime; a null
         /// ConnectId is sent as SQL NULL.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgConnectUpdateLastSyncTime
          (this IDbConnection dbConnection, Guid? connectId = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgConnect_UpdateLastSyncTime";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    // A Guid? holding Guid.Empty is sent as that value, not as NULL; only a null
                    // connectId becomes DBNull.Value. The DefectProfile write maps differ here,
                    // since they turn Guid.Empty into null.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds, but does not run, a call to dbo.sp_itgConnect_UpdateIncomingSyncData, the
         /// incoming counterpart of SpItgConnectUpdateOutgoingSyncData.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpItgConnectUpdateIncomingSyncData
          (this IDbConnection dbConnection, Guid? connectId = null, Guid? incomingSyncId = null, Int32? incomingSyncType = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_itgConnect_UpdateIncomingSyncData";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ConnectId",connectId.HasValue? connectId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"IncomingSyncId",incomingSyncId.HasValue? incomingSyncId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Guid,0));
                    // IncomingSyncType is a plain int with no range check here, so any number,
                    // including 0, is passed through.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"IncomingSyncType",incomingSyncType.HasValue? incomingSyncType.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds a call that ends one login session, recording who logged it out.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpInvalidatePersonLogin
          (this IDbConnection dbConnection, Int32? personLoginId = null, String loggedOutBy = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_InvalidatePersonLogin";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"PersonLoginId",personLoginId.HasValue? personLoginId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    // LoggedOutBy follows the string rule above, and a null PersonLoginId also
                    // sends NULL. So a call with no arguments still reaches the procedure with
                    // both parameters present as NULL.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"LoggedOutBy",loggedOutBy == null ? (object) DBNull.Value : loggedOutBy,ParameterDirection.Input,DbType.String,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
 
         /// <summary>
         /// Builds a call that reads the security privileges of a user in a project; FullInfo
         /// asks for the full rows.
         /// </summary>
         public static OrmLiteStoredProcedureWrapper SpGetSecurityPriviledges
          (this IDbConnection dbConnection, Int32? userId = null, Int32? projId = null, Boolean? fullInfo = null)
        {
            var cmd = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = @"dbo.sp_Get_SecurityPriviledges";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
                    cmd.Parameters.Add(CreateNewParameter(cmd,"UserId",userId.HasValue? userId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    cmd.Parameters.Add(CreateNewParameter(cmd,"ProjId",projId.HasValue? projId.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Int32,0));
                    // FullInfo is sent as DbType.Boolean with three possible states: true, false,
                    // or NULL when fullInfo is null. A null fullInfo is not turned into false on
                    // this side.
                    cmd.Parameters.Add(CreateNewParameter(cmd,"FullInfo",fullInfo.HasValue? fullInfo.GetValueOrDefault():(object) DBNull.Value,ParameterDirection.Input,DbType.Boolean,0));
            
                    Log.Debug(string.Format("{0}: {1}",cmd.CommandText,cmd.Parameters.OfType<System.Data.Common.DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName,  x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return   new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };


        }
     }
}
