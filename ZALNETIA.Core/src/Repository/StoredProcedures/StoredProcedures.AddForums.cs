/*
 * Builds ADO.NET commands for two stored procedures as extension methods on an open IDbConnection,
 * without running them. Each method names its procedure, sets the command type, and enlists the
 * command in OrmLiteConfig.TSTransaction when that holds a transaction. It then adds one input
 * parameter per argument, turning null into DBNull.Value, followed by an Int32 "retval" parameter
 * that is both sent and read back. It logs the command text and parameter values at debug level,
 * then returns a wrapper holding the same command twice: once inside an OrmLiteSPStatement and
 * once as the raw DbCommand.
 */
using ZALNETIA.Core;
using System;
using System.ComponentModel.DataAnnotations;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Xml.Serialization;
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        //Add_Forums
        public static OrmLiteStoredProcedureWrapper SpAddForums(this IDbConnection dbConnection,
            string appCode = null, int? deptId = null, int? projId = null, string forumName = null, string categoryCode = null, string description = null, string emailSubscribe = null, string emailUnsubscribe = null, string emailPosting = null, string emailModerator = null, string isPublic = null, int? updateUserId = null)
        {
            //Define the command and command type
            var cmd = (DbCommand)dbConnection.CreateCommand()
                .Apply(x => x.CommandText = "dbo.sp_Add_Forums")
                .Apply(x => x.CommandType = CommandType.StoredProcedure);
            // The command joins the ambient transaction only when one is set; otherwise it runs
            // under whatever the connection and provider default to.
            if(OrmLiteConfig.TSTransaction != null) cmd.Transaction = OrmLiteConfig.TSTransaction;
            //Build the parameters
            cmd.Parameters.Add(CreateNewParameter(cmd, "AppCode", appCode == null ? (object)DBNull.Value : appCode, ParameterDirection.Input, DbType.String, 0));
            // The (object) cast gives both branches of the conditional one type; a non-null int?
            // is boxed as a plain int, so a deptId of 7 is sent as 7.
            cmd.Parameters.Add(CreateNewParameter(cmd, "DeptId", deptId == null ? (object)DBNull.Value : deptId, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId == null ? (object)DBNull.Value : projId, ParameterDirection.Input, DbType.Int32, 0));
            // Only null becomes DBNull.Value, so an empty forumName is sent as an empty string,
            // not as a database NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ForumName", forumName == null ? (object)DBNull.Value : forumName, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "CategoryCode", categoryCode == null ? (object)DBNull.Value : categoryCode, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description == null ? (object)DBNull.Value : description, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EmailSubscribe", emailSubscribe == null ? (object)DBNull.Value : emailSubscribe, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EmailUnsubscribe", emailUnsubscribe == null ? (object)DBNull.Value : emailUnsubscribe, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EmailPosting", emailPosting == null ? (object)DBNull.Value : emailPosting, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EmailModerator", emailModerator == null ? (object)DBNull.Value : emailModerator, ParameterDirection.Input, DbType.String, 0));
            // isPublic is sent as text exactly as given, with no conversion or check here; the
            // procedure decides what its value means.
            cmd.Parameters.Add(CreateNewParameter(cmd, "IsPublic", isPublic == null ? (object)DBNull.Value : isPublic, ParameterDirection.Input, DbType.String, 0));
            // The trailing 0 on every parameter is passed to CreateNewParameter as the size
            // argument.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId == null ? (object)DBNull.Value : updateUserId, ParameterDirection.Input, DbType.Int32, 0));
            // retval is seeded with 0 and marked InputOutput, so once the caller executes the
            // command, the value the procedure writes back can be read from this parameter on the
            // returned DbCommand.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // Aggregate starts from an empty string and prefixes every entry with ", ", so the
            // text begins "dbo.sp_Add_Forums: , AppCode = '...'"; null arguments log as '' because
            // DBNull.Value prints as an empty string.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate (string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Statement and DbCommand share one command object, and nothing here executes or
            // disposes it; that is left to whoever receives the wrapper.
            return new OrmLiteStoredProcedureWrapper
            { 
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
			};
        }

        //Add_FunctionalSpecs
        public static OrmLiteStoredProcedureWrapper SpAddFunctionalSpecs(this IDbConnection dbConnection,
            int? projId = null, string title = null, string statusCode = null, string keywords = null, string grouping = null, string subGrouping = null, string description = null, string businessRule = null, int? updateUserId = null, decimal? estHrs = null, decimal? actHrs = null, DateTime? estFinish = null, DateTime? actFinish = null, string comments = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, int? originalId = null, int? ownerUserId = null, int? assigneeUserId = null, int? folderId = null, DateTime? estStart = null, DateTime? actStart = null, byte? pctComplete = null, decimal? estHrsRemaining = null, int? openedBy = null, string isActrive = null)
        {
            //Define the command and command type
            var cmd = (DbCommand)dbConnection.CreateCommand()
                .Apply(x => x.CommandText = "dbo.sp_Add_FunctionalSpecs")
                .Apply(x => x.CommandType = CommandType.StoredProcedure);
            // Same rule as for forums: the command joins OrmLiteConfig.TSTransaction only when it
            // is non-null.
            if(OrmLiteConfig.TSTransaction != null) cmd.Transaction = OrmLiteConfig.TSTransaction;
            //Build the parameters
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId == null ? (object)DBNull.Value : projId, ParameterDirection.Input, DbType.Int32, 0));
            // Parameters are added in the order of the method's arguments, with retval last.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Title", title == null ? (object)DBNull.Value : title, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "StatusCode", statusCode == null ? (object)DBNull.Value : statusCode, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Keywords", keywords == null ? (object)DBNull.Value : keywords, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Grouping", grouping == null ? (object)DBNull.Value : grouping, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "SubGrouping", subGrouping == null ? (object)DBNull.Value : subGrouping, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Description", description == null ? (object)DBNull.Value : description, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "BusinessRule", businessRule == null ? (object)DBNull.Value : businessRule, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId == null ? (object)DBNull.Value : updateUserId, ParameterDirection.Input, DbType.Int32, 0));
            // estHrs, actHrs and estHrsRemaining are sent as DbType.Decimal with size 0, so a
            // value such as 2.5m goes through as given.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EstHrs", estHrs == null ? (object)DBNull.Value : estHrs, ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ActHrs", actHrs == null ? (object)DBNull.Value : actHrs, ParameterDirection.Input, DbType.Decimal, 0));
            // A DateTime? with a value is sent as DbType.DateTime; any date the caller leaves out
            // becomes DBNull.Value.
            cmd.Parameters.Add(CreateNewParameter(cmd, "EstFinish", estFinish == null ? (object)DBNull.Value : estFinish, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ActFinish", actFinish == null ? (object)DBNull.Value : actFinish, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Comments", comments == null ? (object)DBNull.Value : comments, ParameterDirection.Input, DbType.String, 0));
            // Custom1 through Custom10 are ten separate optional text parameters, each
            // null-checked on its own, so any subset can be left as NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 == null ? (object)DBNull.Value : custom1, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 == null ? (object)DBNull.Value : custom2, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 == null ? (object)DBNull.Value : custom3, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 == null ? (object)DBNull.Value : custom4, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 == null ? (object)DBNull.Value : custom5, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 == null ? (object)DBNull.Value : custom6, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 == null ? (object)DBNull.Value : custom7, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 == null ? (object)DBNull.Value : custom8, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 == null ? (object)DBNull.Value : custom9, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 == null ? (object)DBNull.Value : custom10, ParameterDirection.Input, DbType.String, 0));
            // originalId, ownerUserId, assigneeUserId and folderId are all Int32 inputs that fall
            // back to DBNull.Value when omitted.
            cmd.Parameters.Add(CreateNewParameter(cmd, "OriginalId", originalId == null ? (object)DBNull.Value : originalId, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "OwnerUserId", ownerUserId == null ? (object)DBNull.Value : ownerUserId, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "AssigneeUserId", assigneeUserId == null ? (object)DBNull.Value : assigneeUserId, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "FolderId", folderId == null ? (object)DBNull.Value : folderId, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EstStart", estStart == null ? (object)DBNull.Value : estStart, ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ActStart", actStart == null ? (object)DBNull.Value : actStart, ParameterDirection.Input, DbType.DateTime, 0));
            // pctComplete is a byte, so the type limits it to 0 through 255; nothing here keeps it
            // at or below 100.
            cmd.Parameters.Add(CreateNewParameter(cmd, "PctComplete", pctComplete == null ? (object)DBNull.Value : pctComplete, ParameterDirection.Input, DbType.Byte, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "EstHrsRemaining", estHrsRemaining == null ? (object)DBNull.Value : estHrsRemaining, ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "OpenedBy", openedBy == null ? (object)DBNull.Value : openedBy, ParameterDirection.Input, DbType.Int32, 0));
            // The parameter name "IsActrive" is sent spelled exactly as written, matching the
            // isActrive argument.
            cmd.Parameters.Add(CreateNewParameter(cmd, "IsActrive", isActrive == null ? (object)DBNull.Value : isActrive, ParameterDirection.Input, DbType.String, 0));
            // As in SpAddForums, retval starts at 0 and returns the procedure's output once the
            // caller runs the command.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // Logs the command text and every parameter, retval included, in the same
            // leading-comma format as the forums method.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate (string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The returned wrapper carries the unexecuted command, so executing it, reading retval
            // and disposing it all happen in the caller.
            return new OrmLiteStoredProcedureWrapper
            { 
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
			};
        }

    }
}
