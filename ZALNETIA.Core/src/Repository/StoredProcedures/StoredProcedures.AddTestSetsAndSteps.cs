/*
 * Four extension methods on IDbConnection each build a DbCommand for one dbo.sp_Add_* stored
 * procedure, for test sets, test steps, list titles and traceability links, and return it wrapped
 * without running it. Each follows the same path: create a command from the connection, name the
 * procedure, attach the ambient OrmLiteConfig.TSTransaction if one is set, add one input parameter
 * per argument, write a debug line, then wrap the command. The only state they share is that
 * static transaction, read once when each command is built. Three of the four also add an
 * InputOutput "retval" parameter; SpAddTitleForLists does not.
 */
namespace ZALNETIA.Core.Repository.StoredProcedures
{
    using System;
    using System.Data;
    using System.Data.Common;
    using System.Linq;
    using ServiceStack;
    using ServiceStack.OrmLite;
    using ServiceStack.Model;
    using ServiceStack.DataAnnotations;
    using ServiceStack.Logging;

    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional and nullable, so a caller can name only the fields it has.
        /// Any argument left out is sent to the procedure as SQL NULL, not left unsent. The command
        /// is only prepared here and is run later through the returned wrapper.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestSets (this IDbConnection dbConnection            
            , int? projId = default(int?)
            , int? folderId = default(int?)
            , int? updateUserId = default(int?)
            , int? originalId = default(int?)
            , int? ownerUserId = default(int?)
            , int? assigneeUserId = default(int?)
            , string title = default(string)
            , string isActive = default(string)
            , string isSequential = default(string)
            , string statusCode = default(string)
            , string priorityCode = default(string)
            , string executionType = default(string)
            , string description = default(string)
            , int? defaultHostId = default(int?)
            , string custom1 = default(string)
            , string custom2 = default(string)
            , string custom3 = default(string)
            , string custom4 = default(string)
            , string custom5 = default(string)
            , string custom6 = default(string)
            , string custom7 = default(string)
            , string custom8 = default(string)
            , string custom9 = default(string)
            , string custom10 = default(string)
            , decimal? estHrs = default(decimal?)
            , DateTime? estStart = default(DateTime?)
            , DateTime? estFinish = default(DateTime?)
            , byte? pctComplete = default(byte?)
            , decimal? actHrs = default(decimal?)
            , DateTime? actStart = default(DateTime?)
            , DateTime? actFinish = default(DateTime?)
            , decimal? estHrsRemaining = default(decimal?)
            )
        {
            // CreateCommand returns IDbCommand, and the cast to DbCommand is what allows the
            // DbTransaction assignment below. A provider whose command class does not derive from
            // DbCommand makes this cast throw InvalidCastException before any parameter is added.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            // With CommandType.StoredProcedure the text is taken as a procedure name rather than
            // as SQL, so it must hold the schema-qualified name alone, with no arguments written
            // into it.
            cmd.CommandText = "dbo.sp_Add_TestSets";
            cmd.CommandType = CommandType.StoredProcedure;
            // The ambient transaction is read only now, while the command is built. A transaction
            // started after this call does not reach this command, and a TSTransaction object that
            // is not a DbTransaction makes the cast throw.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;

            // Each nullable argument is boxed when it has a value and replaced by DBNull.Value
            // when it is null. For example, projId 7 sends the int 7, and a missing projId sends
            // an explicit NULL. The trailing 0 is the size argument, left at zero for every
            // parameter in this file.
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId != null ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FolderId", folderId != null ? (object)folderId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OriginalId", originalId != null ? (object)originalId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("OwnerUserId", ownerUserId != null ? (object)ownerUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("AssigneeUserId", assigneeUserId != null ? (object)assigneeUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // Only null becomes NULL. An empty string is not null, so title "" is sent as an empty
            // string, and the database receives a different value than it would for an omitted
            // title.
            cmd.Parameters.Add(cmd.CreateNewParameter("Title", title != null ? (object)title : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            // The flag and code fields are plain strings, passed on exactly as given. Their
            // content is not checked here, so any limit on allowed values can only come from the
            // procedure or the database.
            cmd.Parameters.Add(cmd.CreateNewParameter("IsActive", isActive != null ? (object)isActive : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IsSequential", isSequential != null ? (object)isSequential : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("StatusCode", statusCode != null ? (object)statusCode : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("PriorityCode", priorityCode != null ? (object)priorityCode : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ExecutionType", executionType != null ? (object)executionType : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Description", description != null ? (object)description : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("DefaultHostId", defaultHostId != null ? (object)defaultHostId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // The ten custom fields all follow the same string rule, and each one keeps its own
            // parameter name, from Custom1 to Custom10.
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom1", custom1 != null ? (object)custom1 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom2", custom2 != null ? (object)custom2 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom3", custom3 != null ? (object)custom3 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom4", custom4 != null ? (object)custom4 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom5", custom5 != null ? (object)custom5 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom6", custom6 != null ? (object)custom6 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom7", custom7 != null ? (object)custom7 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom8", custom8 != null ? (object)custom8 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom9", custom9 != null ? (object)custom9 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Custom10", custom10 != null ? (object)custom10 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            // Decimal parameters are added with only DbType.Decimal and size 0; precision and
            // scale are not set here.
            cmd.Parameters.Add(cmd.CreateNewParameter("EstHrs", estHrs != null ? (object)estHrs : DBNull.Value, ParameterDirection.Input, DbType.Decimal,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstStart", estStart != null ? (object)estStart : DBNull.Value, ParameterDirection.Input, DbType.DateTime,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstFinish", estFinish != null ? (object)estFinish : DBNull.Value, ParameterDirection.Input, DbType.DateTime,0));
            // The byte? type keeps pctComplete within 0 to 255, and nothing in this method narrows
            // it to a smaller range.
            cmd.Parameters.Add(cmd.CreateNewParameter("PctComplete", pctComplete != null ? (object)pctComplete : DBNull.Value, ParameterDirection.Input, DbType.Byte,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActHrs", actHrs != null ? (object)actHrs : DBNull.Value, ParameterDirection.Input, DbType.Decimal,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActStart", actStart != null ? (object)actStart : DBNull.Value, ParameterDirection.Input, DbType.DateTime,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActFinish", actFinish != null ? (object)actFinish : DBNull.Value, ParameterDirection.Input, DbType.DateTime,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstHrsRemaining", estHrsRemaining != null ? (object)estHrsRemaining : DBNull.Value, ParameterDirection.Input, DbType.Decimal,0));
            // The retval parameter is seeded with 0, so it carries a typed Int32 value going in.
            // Because it is InputOutput, any value the procedure writes back can be read from the
            // returned DbCommand's parameters after execution; until then it stays 0.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32,0));



            // The text is built before the call, so it costs work even when debug output is off.
            // Aggregate starts from an empty string, so the list begins with ", ", as in
            // "dbo.sp_Add_TestSets: , ProjId = '7', FolderId = ''". Values that are DBNull print
            // as empty quotes, and every string argument appears in full.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<IDbDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            // Statement and DbCommand hold the same command instance. The command is not disposed
            // here, so it passes to whoever executes the wrapper.
            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_TestSteps. It binds ten arguments plus retval, with the
        /// same null-to-NULL rule and ambient-transaction handling as SpAddTestSets.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTestSteps (this IDbConnection dbConnection            
            , int? testId = default(int?)
            , int? seq = default(int?)
            , string isStoppedOnFail = default(string)
            , string step = default(string)
            , string expectedResult = default(string)
            , int? updateUserId = default(int?)
            , int? scriptSourceId = default(int?)
            , int? callToTestId = default(int?)
            , string callToTestParams = default(string)
            , string stepCriteria = default(string)
            )
        {
            // The same DbCommand cast applies here, and it throws in the same way for a provider
            // whose command class does not derive from DbCommand.
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_TestSteps";
            cmd.CommandType = CommandType.StoredProcedure;
            // The transaction is captured at build time here too, so the command only joins a
            // transaction that is already set on OrmLiteConfig.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;

            // testId and seq are passed as given. Whether a step with the same test and sequence
            // already exists is not checked here.
            cmd.Parameters.Add(cmd.CreateNewParameter("TestId", testId != null ? (object)testId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Seq", seq != null ? (object)seq : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // isStoppedOnFail is a string flag, not a bool, and is sent unchanged. An empty string
            // reaches the procedure as empty text, not as NULL.
            cmd.Parameters.Add(cmd.CreateNewParameter("IsStoppedOnFail", isStoppedOnFail != null ? (object)isStoppedOnFail : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Step", step != null ? (object)step : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ExpectedResult", expectedResult != null ? (object)expectedResult : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ScriptSourceId", scriptSourceId != null ? (object)scriptSourceId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // callToTestId and callToTestParams are independent arguments, so either can be set
            // without the other. Any rule that ties them together is not enforced in this method.
            cmd.Parameters.Add(cmd.CreateNewParameter("CallToTestId", callToTestId != null ? (object)callToTestId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("CallToTestParams", callToTestParams != null ? (object)callToTestParams : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("StepCriteria", stepCriteria != null ? (object)stepCriteria : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            // Same InputOutput retval as the test-set call, seeded with 0 and readable from the
            // returned command after it runs.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32,0));



            // Same eager debug line, with the leading comma, listing all eleven parameters
            // including retval.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<IDbDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            // The returned wrapper owns the undisposed command, just as in SpAddTestSets.
            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_TitleForLists. Unlike the other three methods, it adds no
        /// retval parameter, so the returned command carries input parameters only.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTitleForLists (this IDbConnection dbConnection            
            , string listTypeCode = default(string)
            , int? deptId = default(int?)
            , string value1 = default(string)
            , string value2 = default(string)
            , string value3 = default(string)
            , string value4 = default(string)
            , string value5 = default(string)
            , string value6 = default(string)
            , string value7 = default(string)
            , int? updateUserId = default(int?)
            )
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_TitleForLists";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;

            // listTypeCode and deptId are the first two parameters; value1 through value7 follow
            // as seven separate string parameters, each mapped from null to NULL on its own.
            cmd.Parameters.Add(cmd.CreateNewParameter("ListTypeCode", listTypeCode != null ? (object)listTypeCode : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", deptId != null ? (object)deptId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value1", value1 != null ? (object)value1 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value2", value2 != null ? (object)value2 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value3", value3 != null ? (object)value3 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value4", value4 != null ? (object)value4 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value5", value5 != null ? (object)value5 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value6", value6 != null ? (object)value6 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Value7", value7 != null ? (object)value7 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            // This is the last parameter added for this procedure, so the debug line below lists
            // exactly ten entries and ends with UpdateUserId.
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));



            // Built the same way as in the other methods, so the text is assembled whether or not
            // debug output is enabled.
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<IDbDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
        /// <summary>
        /// Builds the call to dbo.sp_Add_TraceabilityLinks. The link joins two endpoints, each
        /// given as an entity code plus an id.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddTraceabilityLinks (this IDbConnection dbConnection            
            , int? projId = default(int?)
            , string entityCode1 = default(string)
            , int? fKId1 = default(int?)
            , string entityCode2 = default(string)
            , int? fKId2 = default(int?)
            , string linkType = default(string)
            , int? updateUserId = default(int?)
            )
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();

            cmd.CommandText = "dbo.sp_Add_TraceabilityLinks";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;

            // The endpoints are sent in the order the caller gives them, as EntityCode1/FKId1 then
            // EntityCode2/FKId2. Swapping the two pairs sends different parameter values, and
            // nothing here orders them.
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", projId != null ? (object)projId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode1", entityCode1 != null ? (object)entityCode1 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FKId1", fKId1 != null ? (object)fKId1 : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode2", entityCode2 != null ? (object)entityCode2 : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FKId2", fKId2 != null ? (object)fKId2 : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // linkType is a free string passed through unchanged, and null becomes NULL like every
            // other argument.
            cmd.Parameters.Add(cmd.CreateNewParameter("LinkType", linkType != null ? (object)linkType : DBNull.Value, ParameterDirection.Input, DbType.String,0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", updateUserId != null ? (object)updateUserId : DBNull.Value, ParameterDirection.Input, DbType.Int32,0));
            // Same InputOutput retval seeded with 0; any value the procedure returns in it is read
            // back from the wrapper's DbCommand after execution.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32,0));



            Log.Debug(string.Format("{0}: {1}", cmd.CommandText, cmd.Parameters.OfType<IDbDataParameter>().Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            // As in the other methods, the command is returned unexecuted and undisposed, and it
            // is tied to whatever TSTransaction was set when it was built.
            return new OrmLiteStoredProcedureWrapper()
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
    }
}
