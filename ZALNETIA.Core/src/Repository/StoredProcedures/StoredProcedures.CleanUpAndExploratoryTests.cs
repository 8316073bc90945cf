/*
 * Each extension method on IDbConnection builds a command for one stored procedure and returns it
 * unexecuted inside an OrmLiteStoredProcedureWrapper. The command joins the ambient transaction
 * kept in OrmLiteConfig.TSTransaction when one is set. Every nullable argument becomes an input
 * parameter, with null sent as DBNull.Value, and the call is written to the debug log. The methods
 * share only that static transaction, the CreateNewParameter helper and Log. Running the command
 * is left to the caller.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Linq;

    using ServiceStack.OrmLite;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Takes three optional ids and always adds all three parameters in this order. Any id left
        /// null is still sent, as SQL NULL, rather than being left out.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllPersonPrivs(this IDbConnection dbConnection, int? userId = default, int? projId = default, int? updateUserId = default)
        {
            // Casting to DbCommand gives access to the DbTransaction-typed Transaction property.
            // If the connection's provider returns a command that does not derive from DbCommand,
            // this throws InvalidCastException before anything else runs.
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_PersonPrivs";
            // StoredProcedure makes the provider treat CommandText as a procedure name and bind
            // the parameters to it, instead of running CommandText as SQL text.
            dbCommand.CommandType = CommandType.StoredProcedure;
            // If a transaction has been stored in OrmLiteConfig.TSTransaction, the command enlists
            // in it, so its work commits or rolls back with the rest of that transaction.
            // Otherwise Transaction is null and the command runs outside any transaction. The
            // stored object must be a DbTransaction or the cast throws.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The object cast gives both sides of ?? one type. A value is boxed as an int, and
            // null becomes DBNull.Value, which is what ADO.NET needs to send SQL NULL rather than
            // a parameter with no value.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Aggregate starts from an empty seed and prefixes each "Name = 'Value'" piece with ",
            // ". For example, userId 5, projId null and updateUserId 9 log as
            // "dbo.sp_DeleteAll_PersonPrivs: , UserId = '5', ProjId = '', UpdateUserId = '9'".
            // DBNull formats as empty text, and names appear as CreateNewParameter stored them.
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            // The same command is held both raw and inside an OrmLiteSPStatement. Nothing here
            // executes, closes or disposes it.
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes no arguments, so the command carries an empty parameter collection.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllPersonTasks(this IDbConnection dbConnection)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_PersonTasks";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // The transaction is attached the same way as in the other builders, so this
            // parameterless call also joins any ambient transaction.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // With no parameters, Aggregate returns its empty seed, so the log line is just the
            // procedure name followed by ": ".
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Two optional ids are always sent, in this order, and each becomes SQL NULL when left
        /// null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteAllSupportManagerPropertiesFormFields(this IDbConnection dbConnection, int? managerId = default, int? updateUserId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteAll_SupportManagerProperties_FormFields";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The manager id is typed as Int32, so only the int range can be passed; null becomes
            // DBNull.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ManagerId", managerId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Logs the two pairs in the order they were added. For example, managerId 3 and
            // updateUserId null log ", ManagerId = '3', UpdateUserId = ''".
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Parameterless, like SpDeleteAllPersonTasks, so its log line also ends right after the
        /// colon.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteDisabledUsers(this IDbConnection dbConnection)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteDisabledUsers";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Joins OrmLiteConfig.TSTransaction when it is set, so this run can be rolled back
            // with the surrounding work.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes one optional int. A null month is sent as SQL NULL, and how the procedure treats
        /// that is decided on the database side.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteEmailBatchesOld(this IDbConnection dbConnection, int? month = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteEmailBatchesOld";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The value is passed exactly as given, with no range check, so zero and negative
            // numbers reach the procedure unchanged.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Month", month ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes one optional action id, always sent as a single Int32 parameter, or SQL NULL when
        /// null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteLostAttachments(this IDbConnection dbConnection, int? actionId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteLostAttachments";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The parameter is named ActionId, the same name SpDeleteLostNotes uses for its single
            // argument.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ActionId", actionId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Has the same shape as SpDeleteLostAttachments and differs only in the procedure named.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDeleteLostNotes(this IDbConnection dbConnection, int? actionId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DeleteLostNotes";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A null actionId reaches the procedure as DBNull.Value, and the log shows it as
            // "ActionId = ''".
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ActionId", actionId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Parameterless. The command gets only its procedure name, type and optional transaction
        /// before being wrapped.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpDisableInactiveUsers(this IDbConnection dbConnection)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_DisableInactiveUsers";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The log line is "dbo.sp_DisableInactiveUsers: " because there are no parameters to
            // fold in.
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Parameterless, built the same way as SpDisableInactiveUsers.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpEnhanceListFields(this IDbConnection dbConnection)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_EnhanceListFields";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            // Returns the unexecuted command. The caller's execution of the wrapper is what
            // actually runs the procedure.
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes one optional test id, sent as an Int32 named TestId. The same single parameter is
        /// used by the start-run and stop-run builders.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpExploratoryTestsResetTime(this IDbConnection dbConnection, int? testId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_ExploratoryTests_ResetTime";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A null testId becomes DBNull.Value, so the procedure receives SQL NULL rather than a
            // missing parameter.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TestId", testId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Has the same signature and parameter as SpExploratoryTestsResetTime. Only the procedure
        /// name differs.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpExploratoryTestsStartRun(this IDbConnection dbConnection, int? testId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_ExploratoryTests_StartRun";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // Enlisting in TSTransaction lets a start-run call commit or roll back together with
            // other commands in the same transaction.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TestId", testId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Has the same signature and parameter as SpExploratoryTestsStartRun. Building a stop-run
        /// command does not check that a start-run call was made.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpExploratoryTestsStopRun(this IDbConnection dbConnection, int? testId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_ExploratoryTests_StopRun";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TestId", testId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes three optional ids and always adds them in the order DeptId, UserId,
        /// DefaultProjId.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpFixFolderPrivs(this IDbConnection dbConnection, int? deptId = default, int? userId = default, int? defaultProjId = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_FixFolderPrivs";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", deptId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The third parameter is sent as Int32 like the others, and null becomes SQL NULL.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DefaultProjId", defaultProjId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // For example, deptId 2, userId null and defaultProjId 7 log ", DeptId = '2', UserId =
            // '', DefaultProjId = '7'" after the procedure name.
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes an optional user id and an optional string code. These are the only mixed-type
        /// parameters in this set.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetAgActiveDefectsByUserId(this IDbConnection dbConnection, int? userId = default, string appCode = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Get_agActiveDefectsByUserId";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // A null appCode becomes DBNull.Value, and any non-null string is passed through
            // unchanged as DbType.String. The last argument is passed as 0 here, as it is for the
            // Int32 parameters.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // String values are logged between the same single quotes as numbers, so a code and a
            // number look alike in the log line.
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }

        /// <summary>
        /// Takes the same two parameters in the same order as SpGetAgActiveDefectsByUserId and
        /// differs only in the procedure name.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpGetAgDailySummaryDefects(this IDbConnection dbConnection, int? userId = default, string appCode = default)
        {
            var dbCommand = (System.Data.Common.DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Get_agDailySummaryDefects";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // The appCode is mapped to DBNull when null, as in the active-defects builder, so both
            // calls send identical parameter sets for identical arguments.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            Log.Debug(string.Format("{0}: {1}", dbCommand.CommandText, dbCommand.Parameters.OfType<IDataParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")));
            // Returns the wrapper unexecuted. Any rows the procedure produces are read through the
            // wrapper by the caller, not here.
            return new OrmLiteStoredProcedureWrapper()
                        {
                            Statement = new OrmLiteSPStatement(dbCommand), 
                            DbCommand = dbCommand
                        };
        }
    }
}
