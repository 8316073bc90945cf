/*
 * Builds ADO.NET commands that call stored procedures in the dbo schema, without running them, as
 * extension methods on IDbConnection. Each method follows the same steps. It creates a command
 * from the connection, names the procedure and joins the ambient OrmLite transaction if one is
 * set. It then adds its parameters with nulls turned into DBNull.Value, writes a debug log line,
 * and returns the command inside an OrmLiteStoredProcedureWrapper. Nothing here executes the
 * command, so the caller runs the procedure later through the returned wrapper.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using global::System;
    using global::System.Collections.Generic;
    using global::System.ComponentModel;
    using global::System.Data;
    using global::System.Data.Common;
    using global::System.Linq;
    using global::System.Text;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;
    using ServiceStack.OrmLite.Support;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_Get_DailyOverdueItemsAssignedToYou with AppCode and UserId. Both are
        /// optional, and an omitted one is sent as a database NULL rather than left out, so the
        /// procedure always receives both parameters.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDailyOverdueItemsAssignedToYou(this IDbConnection dbConnection, string appCode=null, int? userId=null)
        {
            // The cast requires the provider's command to derive from DbCommand; one that does not
            // throws InvalidCastException here, before any parameter is added. The command is not
            // disposed in this method, because it is handed on in the returned wrapper.
            var c = (DbCommand)dbConnection.CreateCommand();
            // The concatenation yields exactly "dbo.sp_Get_DailyOverdueItemsAssignedToYou". With
            // CommandType.StoredProcedure the provider treats this text as a procedure name, not
            // as a SQL batch.
            c.CommandText="" + "dbo." + "" + "sp_Get_DailyOverdueItemsAssignedToYou";
            c.CommandType = CommandType.StoredProcedure;
            // Enlists the command in OrmLiteConfig.TSTransaction when that is set, so the
            // procedure runs inside the same transaction as other OrmLite work. Otherwise
            // Transaction stays null and the command runs on its own. A set value that is not a
            // DbTransaction makes the cast throw.
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            // A null appCode becomes DBNull.Value so the provider sends SQL NULL. Any non-null
            // string, including an empty one, is passed through unchanged and is not treated as
            // NULL.
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			// The cast to object gives the two branches a common type. For example, userId 42 is
			// sent as the boxed int 42, and a null userId is sent as DBNull.Value.
			c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            // Renders each parameter as name = 'value' and joins them. Because the Aggregate seed
            // is empty, every entry is prefixed with ", ", e.g.
            // "dbo.sp_Get_DailyOverdueItemsAssignedToYou: , AppCode = 'X', UserId = '42'". A
            // DBNull value prints as empty quotes. The whole string is built before Log.Debug is
            // called, so this work happens even when debug output is off.
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            // The wrapper carries the same command twice. Statement wraps it in an
            // OrmLiteSPStatement, and DbCommand exposes the raw command so parameter values can be
            // inspected or read back after execution.
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Same steps as SpGetDailyOverdueItemsAssignedToYou, but calls
        /// dbo.sp_Get_DailyOverdueItemsOwnedByYou. Only the procedure name differs, so a parameter
        /// change made to one method does not carry over to the other.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDailyOverdueItemsOwnedByYou(this IDbConnection dbConnection, string appCode=null, int? userId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DailyOverdueItemsOwnedByYou";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DashboardAllPages filtered by AppCode, DeptId and ProjId, each sent
        /// as NULL when omitted. It takes the same arguments as SpGetDashboardPages and differs
        /// only in the procedure it names.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDashboardAllPages(this IDbConnection dbConnection, string appCode=null, int? deptId=null, int? projId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DashboardAllPages";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			c.Parameters.Add(CreateNewParameter(c, "DeptId", deptId.HasValue ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			c.Parameters.Add(CreateNewParameter(c, "ProjId", projId.HasValue ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DashboardPageItems with four optional filters. For example, calling
        /// it with only pageName set sends that name together with NULL for AppCode, DeptId and
        /// ProjId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDashboardPageItems(this IDbConnection dbConnection, string appCode=null, int? deptId=null, string pageName=null, int? projId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DashboardPageItems";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			c.Parameters.Add(CreateNewParameter(c, "DeptId", deptId.HasValue ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			// pageName is sent as given with DbType.String, and only null is replaced by
			// DBNull.Value. No trimming or case change happens before the value reaches the
			// procedure.
			c.Parameters.Add(CreateNewParameter(c, "PageName", pageName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			c.Parameters.Add(CreateNewParameter(c, "ProjId", projId.HasValue ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DashboardPages with the same three optional filters as
        /// SpGetDashboardAllPages, added in the same order.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDashboardPages(this IDbConnection dbConnection, string appCode=null, int? deptId=null, int? projId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DashboardPages";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			c.Parameters.Add(CreateNewParameter(c, "DeptId", deptId.HasValue ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			c.Parameters.Add(CreateNewParameter(c, "ProjId", projId.HasValue ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_Date, which takes no caller argument. Its single parameter is set up
        /// to carry a value back from the procedure.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDate(this IDbConnection dbConnection)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_Date";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            // InputOutput lets the procedure write into retval. The value starts as DBNull.Value,
            // so the log line below shows it as empty quotes, since nothing has run yet. After the
            // caller executes the command, the returned value is found in the wrapper's
            // DbCommand.Parameters.
            c.Parameters.Add(CreateNewParameter(c, "retval", DBNull.Value, ParameterDirection.InputOutput, DbType.String, -1));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DBVersion, which is called with no parameters at all.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDBVersion(this IDbConnection dbConnection)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DBVersion";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            
			
            // With an empty parameter collection, Aggregate returns its empty seed. The log line
            // is therefore just the procedure name followed by a colon and a space.
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DefaultValuesSupportManager with parameters added as UserId, DeptId,
        /// AppCode, following the argument order. Every other method here that takes appCode adds
        /// AppCode first.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDefaultValuesSupportManager(this IDbConnection dbConnection, int? userId=null, int? deptId=null, string appCode=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DefaultValuesSupportManager";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            // Both int filters use the same boxing ternary, so a missing userId or deptId reaches
            // the procedure as NULL rather than as zero.
            c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			c.Parameters.Add(CreateNewParameter(c, "DeptId", deptId.HasValue ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DeptSecurityAdmins with AppCode as its only parameter. Calling it
        /// without an appCode sends NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDeptSecurityAdmins(this IDbConnection dbConnection, string appCode=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DeptSecurityAdmins";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DoesPersonUpdateFolder with ProjId and FolderId, each NULL when
        /// omitted. This method takes no user argument, so nothing identifying a person is added
        /// here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDoesPersonUpdateFolder(this IDbConnection dbConnection, int? projId=null, int? folderId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DoesPersonUpdateFolder";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "ProjId", projId.HasValue ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			c.Parameters.Add(CreateNewParameter(c, "FolderId", folderId.HasValue ? (object)folderId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Prepares dbo.sp_Get_DTActiveDefectsByUserId with UserId as its only parameter. With a
        /// null userId the procedure receives NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDTActiveDefectsByUserId(this IDbConnection dbConnection, int? userId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DTActiveDefectsByUserId";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// First of three methods that differ only in the procedure they name. Each sends a single
        /// UserId, NULL when omitted; this one calls dbo.sp_Get_DTDailySummaryDefects.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDTDailySummaryDefects(this IDbConnection dbConnection, int? userId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DTDailySummaryDefects";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Same single-UserId shape as the defects summary, but calls
        /// dbo.sp_Get_DTDailySummaryFunctionalSpecs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDTDailySummaryFunctionalSpecs(this IDbConnection dbConnection, int? userId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DTDailySummaryFunctionalSpecs";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
        /// <summary>
        /// Same single-UserId shape again, calling dbo.sp_Get_DTDailySummaryTestCases. Like every
        /// method here, it returns the prepared command unexecuted.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetDTDailySummaryTestCases(this IDbConnection dbConnection, int? userId=null)
        {
            var c = (DbCommand)dbConnection.CreateCommand();
            c.CommandText="" + "dbo." + "" + "sp_Get_DTDailySummaryTestCases";
            c.CommandType = CommandType.StoredProcedure;
            c.Transaction = ServiceStack.OrmLite.OrmLiteConfig.TSTransaction!=null? (DbTransaction)ServiceStack.OrmLite.OrmLiteConfig.TSTransaction: null;
            
            c.Parameters.Add(CreateNewParameter(c, "UserId", userId.HasValue ? (object)userId : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
			
			
            Log.Debug($"{c.CommandText}: {c.Parameters.OfType<DbParameter>().Select(x=>$"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty,(logText,next)=>$"{logText}, {next}")}");
            return new OrmLiteStoredProcedureWrapper
			{
                Statement = new OrmLiteSPStatement(c),
                DbCommand = c
			};
		}
			
    }
}
