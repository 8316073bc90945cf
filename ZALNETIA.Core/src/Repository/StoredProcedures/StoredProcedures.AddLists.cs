/*
 * Builds, without running, stored-procedure commands for two procedures: one that adds list rows
 * from many optional string and integer inputs, and one that adds messages. Each method creates a
 * command from the connection and joins it to OrmLiteConfig.TSTransaction when one is set. It then
 * adds one input parameter per argument through CreateNewParameter, sending null arguments as
 * DBNull, and appends an InputOutput "retval" parameter starting at 0. Finally it logs the
 * procedure name with every parameter value at debug level and returns a wrapper around the
 * command, leaving execution and reading of retval to whoever receives it.
 */
using ServiceStack.Logging;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Repository.StoredProcedures;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Every argument is optional, so a caller names only the values it has and the rest reach
        /// the procedure as SQL NULL. The 35 Field, 10 Custom and other string inputs are all typed
        /// DbType.String, and the Int32? inputs are typed DbType.Int32. Parameters are added in the
        /// same order as the method's arguments, with retval last.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddLists(this System.Data.IDbConnection dbConnection, string listTypeCode = null, string field1 = null, string field2 = null, string field3 = null, string field4 = null, string field5 = null, string field6 = null, string field7 = null, string field8 = null, string field9 = null, string field10 = null, string field11 = null, string field12 = null, string field13 = null, string field14 = null, string field15 = null, string field16 = null, string field17 = null, string field18 = null, string field19 = null, string field20 = null, string field21 = null, string field22 = null, string field23 = null, string field24 = null, string field25 = null, string field26 = null, string field27 = null, string field28 = null, string field29 = null, string field30 = null, string field31 = null, string field32 = null, string field33 = null, string field34 = null, string field35 = null, string custom1 = null, string custom2 = null, string custom3 = null, string custom4 = null, string custom5 = null, string custom6 = null, string custom7 = null, string custom8 = null, string custom9 = null, string custom10 = null, string isNewList = null, Int32? updateUserId = null, Int32? projId = null, Int32? listManagerId = null, Int32? originalId = null, Int32? importId = null, Int32? groupId = null, string groupType = null, string userName = null, Int32? openedBy = null)
        {
            // The connection must produce a command derived from DbCommand. For any other command
            // type the "as" cast gives null, and the CommandText assignment on the next line would
            // throw a NullReferenceException.
            var cmd = dbConnection.CreateCommand() as System.Data.Common.DbCommand;
            cmd.CommandText = "dbo.sp_Add_Lists";
            // StoredProcedure makes the provider treat CommandText as the name of a procedure to
            // call rather than as SQL text to run.
            cmd.CommandType = CommandType.StoredProcedure;
            // When an ambient OrmLite transaction is set, the command is enlisted in it so its
            // work commits or rolls back with the rest. That transaction must be a DbTransaction,
            // or the cast throws InvalidCastException. With no ambient transaction, Transaction is
            // left null.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // ADO.NET treats a parameter whose Value is null differently from one holding
            // DBNull.Value, so null is mapped to DBNull.Value to send SQL NULL. For example,
            // listTypeCode "A" sends 'A', while listTypeCode null sends NULL. An empty string is
            // not null and is sent unchanged as an empty string.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListTypeCode", listTypeCode != null ? (object) listTypeCode: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field1", field1 != null ? (object) field1: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field2", field2 != null ? (object) field2: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field3", field3 != null ? (object) field3: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field4", field4 != null ? (object) field4: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field5", field5 != null ? (object) field5: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field6", field6 != null ? (object) field6: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field7", field7 != null ? (object) field7: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field8", field8 != null ? (object) field8: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field9", field9 != null ? (object) field9: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field10", field10 != null ? (object) field10: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field11", field11 != null ? (object) field11: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field12", field12 != null ? (object) field12: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field13", field13 != null ? (object) field13: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field14", field14 != null ? (object) field14: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field15", field15 != null ? (object) field15: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field16", field16 != null ? (object) field16: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field17", field17 != null ? (object) field17: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field18", field18 != null ? (object) field18: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field19", field19 != null ? (object) field19: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field20", field20 != null ? (object) field20: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field21", field21 != null ? (object) field21: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field22", field22 != null ? (object) field22: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field23", field23 != null ? (object) field23: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field24", field24 != null ? (object) field24: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field25", field25 != null ? (object) field25: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field26", field26 != null ? (object) field26: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field27", field27 != null ? (object) field27: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field28", field28 != null ? (object) field28: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field29", field29 != null ? (object) field29: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field30", field30 != null ? (object) field30: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field31", field31 != null ? (object) field31: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field32", field32 != null ? (object) field32: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field33", field33 != null ? (object) field33: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field34", field34 != null ? (object) field34: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Field35", field35 != null ? (object) field35: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // The ten Custom inputs follow the same null-to-DBNull rule as the Field inputs and
            // are also typed DbType.String.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom1", custom1 != null ? (object) custom1: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom2", custom2 != null ? (object) custom2: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom3", custom3 != null ? (object) custom3: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom4", custom4 != null ? (object) custom4: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom5", custom5 != null ? (object) custom5: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom6", custom6 != null ? (object) custom6: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom7", custom7 != null ? (object) custom7: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom8", custom8 != null ? (object) custom8: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom9", custom9 != null ? (object) custom9: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Custom10", custom10 != null ? (object) custom10: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // IsNewList is passed as a string rather than a boolean, so the procedure receives
            // whatever text the caller supplies, or NULL when it is omitted.
            cmd.Parameters.Add(CreateNewParameter(cmd, "IsNewList", isNewList != null ? (object) isNewList: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // For the Int32? inputs, only a missing value becomes NULL. HasValue picks the branch,
            // and GetValueOrDefault returns the stored number, which is boxed to object for the
            // parameter. For example, updateUserId 0 sends 0, while updateUserId null sends NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ListManagerId", listManagerId.HasValue ? (object)listManagerId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "OriginalId", originalId.HasValue ? (object)originalId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ImportId", importId.HasValue ? (object)importId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "GroupId", groupId.HasValue ? (object)groupId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // GroupType and UserName switch back to the string rule, so null becomes NULL and any
            // other text, empty included, is sent as given.
            cmd.Parameters.Add(CreateNewParameter(cmd, "GroupType", groupType != null ? (object) groupType: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UserName", userName != null ? (object) userName: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "OpenedBy", openedBy.HasValue ? (object)openedBy.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // retval is InputOutput and starts at 0, so it carries the procedure's result back
            // through this same parameter object. Its value can only be read from cmd.Parameters
            // after the returned command has been executed. Until then it stays 0.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // The log line is built before execution, so retval always appears as 0 here. Because
            // Aggregate starts from an empty string and prefixes every item with ", ", the list
            // begins with a comma, as in "dbo.sp_Add_Lists: , ListTypeCode = 'A', Field1 = ''".
            // DBNull.Value formats as an empty string, so a NULL input and an empty-string input
            // look the same in this text.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // Nothing here executes or disposes the command. Statement and DbCommand both refer to
            // the same cmd instance, so whoever holds the wrapper controls when it runs and when
            // it is released.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
        /// <summary>
        /// Follows the same build-only pattern for six inputs. The three integers ParentMessageId,
        /// ForumId and Priority become NULL only when they have no value, and Subject and Body
        /// become NULL only when null.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddMessages(this System.Data.IDbConnection dbConnection, Int32? parentMessageId = null, Int32? forumId = null, string subject = null, Int32? priority = null, string body = null, Int32? updateUserId = null)
        {
            // Needs a DbCommand from the connection for the same reason: a failed cast leaves cmd
            // null and the next assignment throws.
            var cmd = dbConnection.CreateCommand() as System.Data.Common.DbCommand;
            cmd.CommandText = "dbo.sp_Add_Messages";
            cmd.CommandType = CommandType.StoredProcedure;
            // Uses the same ambient-transaction rule, so a message added inside an OrmLite
            // transaction is committed or rolled back with that transaction.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (System.Data.Common.DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A missing parentMessageId is sent as SQL NULL, while a present one, including 0, is
            // sent as the number. For example, parentMessageId 12 sends 12, and null sends NULL.
            cmd.Parameters.Add(CreateNewParameter(cmd, "ParentMessageId", parentMessageId.HasValue ? (object)parentMessageId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "ForumId", forumId.HasValue ? (object)forumId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // Subject and Body use DbType.String with size argument 0, like every string input
            // here. Null becomes NULL, and empty text passes through unchanged.
            cmd.Parameters.Add(CreateNewParameter(cmd, "Subject", subject != null ? (object) subject: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Priority", priority.HasValue ? (object)priority.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "Body", body != null ? (object) body: System.DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : System.DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            // As in SpAddLists, the procedure's result comes back in this InputOutput parameter,
            // which starts at 0 and is readable only after execution.
            cmd.Parameters.Add(CreateNewParameter(cmd, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // Logs the full Subject and Body values along with the ids, formatted the same
            // comma-led way, with retval still 0 because nothing has run yet.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");
            // The caller receives the unexecuted command and is responsible for running and
            // releasing it.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(cmd), DbCommand = cmd };
        }
    }
}
