/*
 * Builds stored-procedure commands as extension methods on IDbConnection, one method per dbo
 * procedure, without running any of them. Each method creates a command from the connection and
 * points it at its procedure. It joins the command to OrmLiteConfig.TSTransaction when that is
 * set, then adds named input parameters in declaration order, with null mapped to DBNull. Finally
 * it logs the call at debug level and returns the same command as both an OrmLiteSPStatement and
 * the raw DbCommand. The methods share only OrmLiteConfig.TSTransaction and the log, so they can
 * be called in any order. Whether a command joins a transaction depends on that setting at the
 * moment of the call.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures {
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using System;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares a call to dbo.sp_Get_LoginInfoAll with AppCode and Email. Both default to null,
        /// so calling it with no arguments still sends both parameters, each as SQL NULL. The
        /// command is created but not executed, and no result is read here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLoginInfoAll(this IDbConnection dbConnection
        , string appCode = null
        , string email = null
        ) 
        {
            // CreateCommand returns IDbCommand. The cast to DbCommand is needed for the
            // DbTransaction assignment and the wrapper, and it throws InvalidCastException if the
            // provider's command does not derive from DbCommand. The connection is not opened
            // here.
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_LoginInfoAll";
            // CommandType.StoredProcedure tells the provider that CommandText is a procedure name
            // to call with the parameters below, rather than SQL text to run.
            dbCmd.CommandType = CommandType.StoredProcedure;
            // Joins the command to OrmLiteConfig.TSTransaction when that is set, and sets
            // Transaction to null otherwise. The value is read at build time, so a transaction set
            // after this call does not reach the command. The cast through object lets the
            // conversion compile whatever the static type is, and makes it a runtime check that
            // throws if the instance is not a DbTransaction.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            // A null argument becomes DBNull.Value, so the parameter is still added and reaches
            // the procedure as SQL NULL rather than being left out. The (object) cast gives both
            // branches of the conditional a common type.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode == null ? (object) System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Email", email == null ? (object) System.DBNull.Value : email, ParameterDirection.Input, DbType.String));
            // Logs the procedure name and every parameter as Name = 'Value', joined by Aggregate
            // from an empty seed, so any non-empty list begins with ", ". For appCode null and
            // email "x", the text is "dbo.sp_Get_LoginInfoAll: , AppCode = '', Email = 'x'", since
            // DBNull formats as an empty string. The string is built before Log.Debug is called,
            // whatever the log level, and values are written verbatim.
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            // Both properties are given the same dbCmd. Nothing in this method executes or
            // disposes it, so both are left to whoever uses the wrapper.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_LookUpsByEntity. Each of its three arguments is optional, and an
        /// omitted one arrives as SQL NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLookUpsByEntity(this IDbConnection dbConnection
        , string appCode = null
        , int? projId = null
        , string entityCode = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_LookUpsByEntity";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode == null ? (object) System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String));
            // projId is an int?. When it has a value, the conditional boxes the underlying int, so
            // the parameter carries an Int32 that matches DbType.Int32. When it is null, it
            // carries DBNull. For projId 7 the log shows ProjId = '7'.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("EntityCode", entityCode == null ? (object) System.DBNull.Value : entityCode, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Follows the same build steps as SpGetLookUpsByEntity without EntityCode, sending only
        /// AppCode and ProjId, both nullable.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetLookupsDistinct(this IDbConnection dbConnection
        , string appCode = null
        , int? projId = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_LookupsDistinct";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode == null ? (object) System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonAddresses from an optional integer userId and string
        /// addressTypeCode. The order of the Parameters.Add calls sets the order in which they
        /// appear in the debug log.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonAddresses(this IDbConnection dbConnection
        , int? userId = null
        , string addressTypeCode = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonAddresses";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId == null ? (object) System.DBNull.Value : userId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AddressTypeCode", addressTypeCode == null ? (object) System.DBNull.Value : addressTypeCode, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonbyDeptId. isActive and isSecurityAdmin are strings sent as
        /// DbType.String, not booleans, so whatever text the caller passes goes to the procedure
        /// unchanged. Only null is rewritten, to DBNull.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonbyDeptId(this IDbConnection dbConnection
        , int? deptId = null
        , string isActive = null
        , string isSecurityAdmin = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonbyDeptId";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            // deptId and the two string arguments each fall back to DBNull on their own, so any
            // mix of supplied and omitted arguments still produces all three parameters.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId", deptId == null ? (object) System.DBNull.Value : deptId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsActive", isActive == null ? (object) System.DBNull.Value : isActive, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("IsSecurityAdmin", isSecurityAdmin == null ? (object) System.DBNull.Value : isSecurityAdmin, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonbyEmailAndDept with the string email first and the int? deptId
        /// second. With named arguments, either one may be omitted and is then sent as NULL.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonbyEmailAndDept(this IDbConnection dbConnection
        , string email = null
        , int? deptId = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonbyEmailAndDept";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Email", email == null ? (object) System.DBNull.Value : email, ParameterDirection.Input, DbType.String));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("DeptId", deptId == null ? (object) System.DBNull.Value : deptId, ParameterDirection.Input, DbType.Int32));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonbyProjId with ProjId as its only parameter.
        /// SpGetPersonOnProject and SpGetPersonProjSecurityAdmin build the same single-parameter
        /// shape for other procedures.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonbyProjId(this IDbConnection dbConnection
        , int? projId = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonbyProjId";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            // With one parameter the Aggregate runs once, so projId 12 logs as
            // "dbo.sp_Get_PersonbyProjId: , ProjId = '12'".
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonDateFormat. It takes the same UserId, ProjId and AppCode
        /// parameters, in the same order and with the same types, as SpGetPersonPrivs, so the two
        /// builders differ only in CommandText.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonDateFormat(this IDbConnection dbConnection
        , int? userId = null
        , int? projId = null
        , string appCode = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonDateFormat";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            // UserId and ProjId both use DbType.Int32. For userId 3 and projId null, the log shows
            // UserId = '3', ProjId = ''.
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId == null ? (object) System.DBNull.Value : userId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode == null ? (object) System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonDepts keyed by Email alone. A null email is still sent, as
        /// NULL, so the procedure always receives its parameter.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonDepts(this IDbConnection dbConnection
        , string email = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonDepts";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("Email", email == null ? (object) System.DBNull.Value : email, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonOnProject with a single optional ProjId, built the same way as
        /// SpGetPersonbyProjId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonOnProject(this IDbConnection dbConnection
        , int? projId = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonOnProject";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonPrivs from userId, projId and appCode, all optional. Passing
        /// none of them calls the procedure with three NULL inputs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonPrivs(this IDbConnection dbConnection
        , int? userId = null
        , int? projId = null
        , string appCode = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonPrivs";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("UserId", userId == null ? (object) System.DBNull.Value : userId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("AppCode", appCode == null ? (object) System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PersonProjSecurityAdmin with ProjId as its sole, optional input.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPersonProjSecurityAdmin(this IDbConnection dbConnection
        , int? projId = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PersonProjSecurityAdmin";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("ProjId", projId == null ? (object) System.DBNull.Value : projId, ParameterDirection.Input, DbType.Int32));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PostalCode. postalCode is passed as a string with DbType.String, so
        /// leading zeros or letters reach the procedure unchanged.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPostalCode(this IDbConnection dbConnection
        , string postalCode = null
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PostalCode";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            dbCmd.Parameters.Add(dbCmd.CreateNewParameter("PostalCode", postalCode == null ? (object) System.DBNull.Value : postalCode, ParameterDirection.Input, DbType.String));
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

        
        /// <summary>
        /// Prepares dbo.sp_Get_PostalCodesDistinctCountryStates, the one builder here that adds no
        /// parameters. It still takes the transaction setting and writes a log line like the
        /// others.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetPostalCodesDistinctCountryStates(this IDbConnection dbConnection
        ) 
        {
            var dbCmd = (DbCommand) dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Get_PostalCodesDistinctCountryStates";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction) (object) OrmLiteConfig.TSTransaction : null;
            // With no parameters the Aggregate returns its empty seed, so the log line is just the
            // procedure name followed by ": ".
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<IDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCmd),
                DbCommand = dbCmd
            };
        }

    }
}
