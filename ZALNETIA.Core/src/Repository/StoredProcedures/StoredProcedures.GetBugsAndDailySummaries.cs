namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;
    using ServiceStack.OrmLite.Converters;

    /// <summary>   A stored procedures. </summary>
    public static partial class StoredProcedures
    {
        /// <summary>   An IDbConnection extension method that sp get ag daily summary functional specs. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetAgDailySummaryFunctionalSpecs(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            // The cast to DbCommand is needed because the wrapper and OrmLiteSPStatement take a
            // DbCommand. A provider whose IDbCommand does not derive from DbCommand fails here
            // with InvalidCastException before anything is sent.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_agDailySummaryFunctionalSpecs";
            cmd.CommandType = CommandType.StoredProcedure;
            // This joins whatever transaction OrmLiteConfig.TSTransaction holds, so the call sees
            // that transaction's uncommitted work. When it holds null, the cast yields null and
            // the command runs outside any transaction. It must be set before the wrapper executes
            // the command.
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId is sent as DBNull.Value so the procedure receives SQL NULL. The cast
            // to object is needed because int? and DBNull have no common type for the ?? operator.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // A null appCode becomes SQL NULL. An empty string is passed through as it is and is
            // not turned into NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // Seeding Aggregate with string.Empty puts a leading separator on every entry. For
            // example, UserId 7 and AppCode "QA" log as "dbo.sp_Get_agDailySummaryFunctionalSpecs:
            // , UserId = '7', AppCode = 'QA'". A DBNull value prints as ''. Values are written at
            // debug level exactly as they are passed in.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Only the command is built and wrapped here; nothing is executed. The caller runs it
            // through the wrapper and owns the command from then on.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get ag daily summary test cases. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetAgDailySummaryTestCases(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            // The cast fails with InvalidCastException when the provider's command is not a
            // DbCommand.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_agDailySummaryTestCases";
            cmd.CommandType = CommandType.StoredProcedure;
            // This uses the same shared transaction slot as every other helper, and null means no
            // transaction.
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId becomes SQL NULL rather than an unset parameter.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // The log line has the same leading ", " after the colon as every other helper.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get all database changes. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetAllDBChanges(this IDbConnection dbConnection)
        {
            // This procedure takes no parameters, so nothing is added to the command.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_AllDBChanges";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // With an empty parameter list, Aggregate returns its seed, so the line logs as
            // "dbo.sp_Get_AllDBChanges: ".
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command is returned unexecuted; the caller executes it.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get audits. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="fKId">         (Optional) Identifier for the f k. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        /// <param name="entityCode">   (Optional) The entity code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetAudits(this IDbConnection dbConnection, int? fKId = null, int? projId = null,
            string entityCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_Audits";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // Each null id is sent as SQL NULL. Passing 0 sends the value 0, which is not the same
            // as omitting the id.
            cmd.Parameters.Add(CreateNewParameter(cmd, "FKId", fKId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // A null entityCode becomes SQL NULL, while an empty string is sent as an empty
            // string.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            // The log lists FKId, ProjId and EntityCode in the order they were added.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get bugs active. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        /// <param name="orderBy">      (Optional) The order by. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetBugsActive(this IDbConnection dbConnection, int? projId = null,
            string orderBy = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_BugsActive";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null projId is sent as SQL NULL, not as 0.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // orderBy travels as a string parameter value and is never spliced into the command
            // text. A null orderBy reaches the procedure as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "OrderBy", orderBy ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get bugs audit history. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="bugId">        (Optional) Identifier for the bug. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetBugsAuditHistory(this IDbConnection dbConnection, int? bugId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_BugsAuditHistory";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null bugId is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "BugId", bugId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            // With BugId 12 this logs "dbo.sp_Get_BugsAuditHistory: , BugId = '12'".
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get bugs summary. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetBugsSummary(this IDbConnection dbConnection, int? projId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_BugsSummary";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null projId is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get bugs summary this user. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetBugsSummaryThisUser(this IDbConnection dbConnection, int? projId = null,
            int? userId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_BugsSummaryThisUser";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // ProjId and UserId are added in this order, and the log shows them in the same order.
            // Each one is independently NULL when it is not given.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get candidate fields list. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        /// <param name="formName">     (Optional) Name of the form. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCandidateFieldsList(this IDbConnection dbConnection, int? projId = null,
            string formName = null, string appCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CandidateFieldsList";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // Any of the three arguments may be null. Each null one is sent as SQL NULL on its
            // own, without affecting the others.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "FormName", formName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // AppCode is added last, after ProjId and FormName.
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get collaboration summary. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="projId">       (Optional) Identifier for the proj. </param>
        /// <param name="deptId">       (Optional) Identifier for the department. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCollaborationSummary(this IDbConnection dbConnection, int? userId = null,
            int? projId = null, int? deptId = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CollaborationSummary";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // All three ids are optional, and each null one is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get cp active defects by user identifier. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCPActiveDefectsByUserId(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            // The cast fails with InvalidCastException when the provider's command is not a
            // DbCommand.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CPActiveDefectsByUserId";
            cmd.CommandType = CommandType.StoredProcedure;
            // The command joins the shared transaction when one is set, and runs outside a
            // transaction when it is null.
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId or appCode is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get cp daily summary defects. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCPDailySummaryDefects(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CPDailySummaryDefects";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId or appCode is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get cp daily summary functional specs. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCPDailySummaryFunctionalSpecs(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CPDailySummaryFunctionalSpecs";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId or appCode is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

        /// <summary>   An IDbConnection extension method that sp get cp daily summary test cases. </summary>
        ///
        /// <param name="dbConnection"> The dbConnection to act on. </param>
        /// <param name="userId">       (Optional) Identifier for the user. </param>
        /// <param name="appCode">      (Optional) The application code. </param>
        ///
        /// <returns>   An OrmLiteStoredProcedureWrapper. </returns>
        public static OrmLiteStoredProcedureWrapper SpGetCPDailySummaryTestCases(this IDbConnection dbConnection, int? userId = null,
            string appCode = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Get_CPDailySummaryTestCases";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = (DbTransaction)OrmLiteConfig.TSTransaction;

            // A null userId or appCode is sent as SQL NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserId", userId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command is returned unexecuted, and the caller owns running it.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }

    }
}
