/*
 * Builds, without running them, commands that call two insert stored procedures: one for test
 * automation settings and one for test cases. Each extension method takes a connection and creates
 * a stored-procedure command on it. It joins the ambient OrmLite transaction when one is set and
 * adds one input parameter per argument, with null mapped to database NULL. It then appends an
 * input-output retval parameter, logs the command at debug level and returns the command inside an
 * OrmLiteStoredProcedureWrapper. Nothing reaches the database until the caller executes the
 * wrapper's statement.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Linq;
    using System.Data;
    using System.Data.Common;
    using ServiceStack.Logging;
    using ServiceStack.OrmLite;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, and any one left null is sent as NULL. A call with no
        /// arguments still yields a command that passes all sixteen inputs plus retval. Text flags
        /// such as isActive and useMaven travel exactly as given, with no checks or conversion
        /// here.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestAutomations(this IDbConnection dbConnection, string agent = null, string isActive = null, int? testId = null, string entryPoint = null, string startClass = null, string useMaven = null, string testFixture = null, string title = null, int? timeOut = null, int? runInplace = null, string testSuite = null, string testCase = null, string reportType = null, string customArgs = null, int? createUserId = null, int? updateUserId = null)
        {
            // The cast assumes the provider returns a DbCommand. A provider that returns some
            // other IDbCommand would make this throw InvalidCastException before any parameter is
            // added.
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_TestAutomations";
            dbCmd.CommandType = CommandType.StoredProcedure;
            // When OrmLiteConfig.TSTransaction is set, the command is enlisted in it, so the
            // insert commits or rolls back with the rest of that transaction. When it is null, the
            // command runs without a transaction. The cast throws if the held transaction is not a
            // DbTransaction.
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The fallback to DBNull.Value is what turns a missing argument into SQL NULL. An
            // empty string is not null, so it is sent as an empty string rather than NULL.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Agent", agent ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "IsActive", isActive ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // Nullable ints need HasValue and a boxing cast because int and DBNull share no common
            // type for the conditional. For example, testId 7 goes out as the boxed Int32 7, and
            // testId null goes out as DBNull.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TestId", testId.HasValue ? (object)testId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EntryPoint", entryPoint ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "StartClass", startClass ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UseMaven", useMaven ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TestFixture", testFixture ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TimeOut", timeOut.HasValue ? (object)timeOut.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "RunInplace", runInplace.HasValue ? (object)runInplace.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TestSuite", testSuite ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "TestCase", testCase ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ReportType", reportType ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "CustomArgs", customArgs ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "CreateUserId", createUserId.HasValue ? (object)createUserId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // retval starts at 0 and is InputOutput, so the value the procedure sets can be read
            // back from this parameter through the wrapper's DbCommand after execution. If the
            // procedure never assigns it, the value read stays 0.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Aggregate is seeded with an empty string and puts a comma before every item, so the
            // message starts with a stray separator. For example, the output looks like
            // "dbo.sp_Add_TestAutomations: , Agent = 'bot', IsActive = '', ...". DBNull prints as
            // empty text, so NULL and an empty string look the same in this log. Every value is
            // written in full whenever debug logging is on.
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));

            // The command is neither executed nor disposed here, so ownership passes to the
            // caller. The DbCommand property holds the same command instance the statement was
            // built from, which is how output values such as retval stay reachable.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }

        /// <summary>
        /// Follows the same steps as SpAddTestAutomations, but targets dbo.sp_Add_TestCases with
        /// thirty-five optional inputs plus retval. Unlike the automation method, it takes only an
        /// update user id and no create user id. Each null becomes NULL in the same way.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestCases(this IDbConnection dbConnection, int? projId = null, string title = null, string statusCode = null, int? functSpecId = null, string grouping = null, string subGrouping = null, string keywords = null, string steps = null, string expectedResults = null, int? updateUserId = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? originalId = null, int? ownerUserId = null, int? assigneeUserId = null, int? folderId = null, int? defectId = null, decimal? estHrs = null, DateTime? estStart = null, DateTime? estFinish = null, byte? pctComplete = null, decimal? actHrs = null, DateTime? actStart = null, DateTime? actFinish = null, decimal? estHrsRemaining = null, string automationScriptUNC = null, string actualResults = null)
        {
            DbCommand dbCmd = (DbCommand)dbConnection.CreateCommand();
            dbCmd.CommandText = "dbo.sp_Add_TestCases";
            dbCmd.CommandType = CommandType.StoredProcedure;
            dbCmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // ProjId and the other id arguments are sent as Int32 values or NULL. Nothing here
            // checks that they refer to existing rows; a bad id only shows up when the procedure
            // runs.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ProjId", projId.HasValue ? (object)projId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Title", title ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "StatusCode", statusCode ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FunctSpecId", functSpecId.HasValue ? (object)functSpecId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Grouping", grouping ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "SubGrouping", subGrouping ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Keywords", keywords ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Steps", steps ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ExpectedResults", expectedResults ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom1", custom1 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom2", custom2 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom3", custom3 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom4", custom4 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom5", custom5 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom6", custom6 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom7", custom7 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom8", custom8 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom9", custom9 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "Custom10", custom10 ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "OriginalId", originalId.HasValue ? (object)originalId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "OwnerUserId", ownerUserId.HasValue ? (object)ownerUserId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AssigneeUserId", assigneeUserId.HasValue ? (object)assigneeUserId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "FolderId", folderId.HasValue ? (object)folderId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "DefectId", defectId.HasValue ? (object)defectId.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Hour values are decimals, passed without rounding or range checks, so estHrs 2.5m is
            // sent as 2.5.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EstHrs", estHrs.HasValue ? (object)estHrs.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            // DateTime arguments are passed unchanged, with no time-zone conversion. Nothing
            // checks their Kind or that estStart comes before estFinish.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EstStart", estStart.HasValue ? (object)estStart.Value : System.DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EstFinish", estFinish.HasValue ? (object)estFinish.Value : System.DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            // The byte? type limits pctComplete to 0–255 at compile time. Nothing here keeps it
            // within 0–100, so a value of 150 would be sent as is.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "PctComplete", pctComplete.HasValue ? (object)pctComplete.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Byte, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ActHrs", actHrs.HasValue ? (object)actHrs.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ActStart", actStart.HasValue ? (object)actStart.Value : System.DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ActFinish", actFinish.HasValue ? (object)actFinish.Value : System.DBNull.Value, ParameterDirection.Input, DbType.DateTime, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "EstHrsRemaining", estHrsRemaining.HasValue ? (object)estHrsRemaining.Value : System.DBNull.Value, ParameterDirection.Input, DbType.Decimal, 0));
            // The automation script text is passed through as given, with no check that it names a
            // reachable path.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "AutomationScriptUNC", automationScriptUNC ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "ActualResults", actualResults ?? (object)System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // As in the automation method, retval is the only parameter whose value the caller can
            // expect to change after execution.
            dbCmd.Parameters.Add(CreateNewParameter(dbCmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Uses the same log format as the automation method, with up to thirty-six entries and
            // the same leading comma. Long text fields such as Steps, ExpectedResults and
            // ActualResults appear in full in the single debug message.
            Log.Debug(string.Format("{0}: {1}", dbCmd.CommandText, dbCmd.Parameters.OfType<DbParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (string logText, string next) => string.Format("{0}, {1}", logText, next))));

            // The caller must execute and dispose the returned command. Creating the wrapper
            // leaves the database untouched, so discarding it without execution means no row is
            // added.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(dbCmd), DbCommand = dbCmd };
        }
    }
}
