/*
 * Four extension methods on IDbConnection each prepare, without running it, a call to one stored
 * procedure. Each one creates a command, marks it as a stored procedure, and joins it to any
 * ambient OrmLite transaction. It then binds every argument as an input parameter, turning a null
 * argument into DBNull.Value, and writes the full parameter list to the debug log. The command
 * comes back inside an OrmLiteStoredProcedureWrapper, so executing it and disposing it are left to
 * the caller. Three of the methods also add an InputOutput "retval" parameter seeded with 0;
 * SpAddFieldBasedValues does not.
 */
#region Using

using ServiceStack.Logging;
using ServiceStack.OrmLite;
using System;
using System.Data;
using System.Data.Common;
using System.Linq;

#endregion

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    /// <summary>
    /// The stored procedures.
    /// </summary>
    public static partial class StoredProcedures
    {
        #region Methods

        /// <summary>
        /// The sp_ add_ escalation_ rules
        /// </summary>
        /// <param name="dbConnection">The dbConnection</param>
        /// <param name="projId">The proj id</param>
        /// <param name="entityCode">The entity code</param>
        /// <param name="title">The title</param>
        /// <param name="isActive">The is active</param>
        /// <param name="applyOrder">The apply order</param>
        /// <param name="status">The status</param>
        /// <param name="duration">The duration</param>
        /// <param name="durationUnits">The duration units</param>
        /// <param name="filterId">The filter id</param>
        /// <param name="templateId">The template id</param>
        /// <param name="emailSubject">The email subject</param>
        /// <param name="fromName">The from name</param>
        /// <param name="notifyEmails">The notify emails</param>
        /// <param name="description">The description</param>
        /// <param name="updateUserId">The update user id</param>
        /// <returns>The <see cref="OrmLiteStoredProcedureWrapper"/></returns>
        public static OrmLiteStoredProcedureWrapper SpAddEscalationRules(
            this IDbConnection dbConnection, 
            int? projId = default(int?),  
            string entityCode = default(string),  
            string title = default(string),  
            string isActive = default(string),  
            int? applyOrder = default(int?),  
            string status = default(string),  
            int? duration = default(int?),  
            string durationUnits = default(string),  
            int? filterId = default(int?),  
            int? templateId = default(int?),  
            string emailSubject = default(string),  
            string fromName = default(string),  
            string notifyEmails = default(string),  
            string description = default(string),  
            int? updateUserId = default(int?))
        {
            // The command comes from the caller's own connection, so it uses that connection's
            // provider and state. The cast to DbCommand lets the command take a DbTransaction and
            // be stored in the wrapper below. The cast throws InvalidCastException if the
            // provider's command type does not derive from DbCommand.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            // The name is schema-qualified. Because CommandType.StoredProcedure is set on the next
            // line, the provider reads this text as a procedure name and not as a SQL batch.
            dbCommand.CommandText = "dbo.sp_Add_EscalationRules";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // This joins the command to the transaction that OrmLite holds in
            // OrmLiteConfig.TSTransaction, so the insert commits or rolls back with the rest of
            // that unit of work. When no transaction is stored, the command runs outside any
            // transaction. The cast throws if the stored transaction is not a DbTransaction.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;
            #region Input Parameters

            // Nullable ints use one pattern: a value is boxed and a null becomes DBNull.Value. For
            // example, projId 7 sends 7 and projId null sends a database NULL. The (object) cast
            // gives both branches of the conditional a common type, which the compiler requires.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // Only null is mapped to DBNull.Value. An empty string is passed through as an empty
            // string, so callers that mean "no value" must pass null. The (object) cast lets the
            // ?? operator combine a string with DBNull.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // isActive is typed as a string and bound as DbType.String, so the caller supplies its
            // text form and not a bool.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "IsActive", isActive ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // applyOrder is bound the same way as projId. A null here reaches the procedure as
            // NULL and is not replaced with 0.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ApplyOrder", applyOrder.HasValue ? (object)applyOrder.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Status", status ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Duration", duration.HasValue ? (object)duration.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DurationUnits", durationUnits ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FilterId", filterId.HasValue ? (object)filterId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "TemplateId", templateId.HasValue ? (object)templateId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EmailSubject", emailSubject ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FromName", fromName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "NotifyEmails", notifyEmails ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // UpdateUserId is the last input parameter. Together with the other fourteen inputs
            // above and retval below, it makes sixteen parameters on this command.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // retval starts at 0 and is InputOutput, so after the caller executes the command,
            // whatever the procedure writes back can be read from this parameter. Until execution
            // it still holds the seed value 0, which is also what the log line below shows.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            #endregion

            // The log text is built by folding "Name = 'Value'" pairs onto an empty seed, so it
            // starts with a stray separator. For example, with title "T" and every other argument
            // null, it begins "dbo.sp_Add_EscalationRules: , ProjId = '', EntityCode = '', Title =
            // 'T'". DBNull values print as empty quotes, so null and empty string look the same in
            // the log.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The command is returned unexecuted, with its connection and transaction attached.
            // The caller runs it through the wrapper and owns its disposal.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
        }

        /// <summary>
        /// The sp_ add_ fast edit audits
        /// </summary>
        /// <param name="dbConnection">The dbConnection</param>
        /// <param name="fastEditFeature">The fast edit feature</param>
        /// <param name="entityCode">The entity code</param>
        /// <param name="title">The title</param>
        /// <param name="sourceId">The source id</param>
        /// <param name="destinationId">The destination id</param>
        /// <param name="sourceProjId">The source proj id</param>
        /// <param name="destinationProjId">The destination proj id</param>
        /// <param name="updateUserId">The update user id</param>
        /// <param name="sourceFolderId">The source folder id</param>
        /// <param name="destinationFolderId">The destination folder id</param>
        /// <returns>The <see cref="OrmLiteStoredProcedureWrapper"/></returns>
        public static OrmLiteStoredProcedureWrapper SpAddFastEditAudits(
            this IDbConnection dbConnection, 
            string fastEditFeature = default(string),  
            string entityCode = default(string),  
            string title = default(string),  
            int? sourceId = default(int?),  
            int? destinationId = default(int?),  
            int? sourceProjId = default(int?),  
            int? destinationProjId = default(int?),  
            int? updateUserId = default(int?),  
            int? sourceFolderId = default(int?),  
            int? destinationFolderId = default(int?))
        {
            // The setup follows the same sequence as SpAddEscalationRules. The command is created
            // from the caller's connection, named as a stored procedure, and joined to any ambient
            // OrmLite transaction before parameters are added.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Add_FastEditAudits";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // This must be set before the wrapper is returned, because a command executed on a
            // connection with an open transaction generally has to carry that transaction.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;
            #region Input Parameters

            // fastEditFeature is free text. Null becomes DBNull.Value and any other string,
            // including an empty one, is sent unchanged.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FastEditFeature", fastEditFeature ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // The source and destination ids are bound independently. Passing sourceId 5 with a
            // null destinationId sends 5 and NULL, and no check here requires the pair to be both
            // set or both null.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceId", sourceId.HasValue ? (object)sourceId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DestinationId", destinationId.HasValue ? (object)destinationId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // The project ids follow the same source/destination pairing as the item ids. Each
            // nullable is checked on its own with HasValue.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceProjId", sourceProjId.HasValue ? (object)sourceProjId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DestinationProjId", destinationProjId.HasValue ? (object)destinationProjId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // The folder ids come last in the signature but are bound with the same nullable
            // pattern. Their position in the parameter list matches their position in the method
            // signature.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceFolderId", sourceFolderId.HasValue ? (object)sourceFolderId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DestinationFolderId", destinationFolderId.HasValue ? (object)destinationFolderId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // As in the other methods, retval is seeded with 0. It is the only parameter the
            // procedure can send a value back through.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            #endregion

            // The same logging fold is used here. A call with fastEditFeature "Copy" and every
            // other argument null logs "dbo.sp_Add_FastEditAudits: , FastEditFeature = 'Copy',
            // EntityCode = '', …, retval = '0'".
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Nothing has run on the database yet. Any failure from the procedure surfaces only
            // when the caller executes the wrapped command.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
        }

        /// <summary>
        /// The sp_ add_ field based values
        /// </summary>
        /// <param name="dbConnection">The dbConnection</param>
        /// <param name="linkedFormName">The linked form name</param>
        /// <param name="linkedColName">The linked col name</param>
        /// <param name="linkedId">The linked id</param>
        /// <param name="sourceFormName">The source form name</param>
        /// <param name="sourceColName">The source col name</param>
        /// <param name="sourceId">The source id</param>
        /// <returns>The <see cref="OrmLiteStoredProcedureWrapper"/></returns>
        public static OrmLiteStoredProcedureWrapper SpAddFieldBasedValues(
            this IDbConnection dbConnection, 
            string linkedFormName = default(string),  
            string linkedColName = default(string),  
            int? linkedId = default(int?),  
            string sourceFormName = default(string),  
            string sourceColName = default(string),  
            int? sourceId = default(int?))
        {
            // This method takes only six arguments but follows the same sequence: create the
            // command, name the procedure, then attach the ambient transaction.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Add_FieldBasedValues";
            dbCommand.CommandType = CommandType.StoredProcedure;
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;
            #region Input Parameters

            // The form and column names are bound as DbType.String, with null mapped to
            // DBNull.Value.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedFormName", linkedFormName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedColName", linkedColName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // linkedId pairs with linkedFormName and linkedColName to identify the linked side. A
            // null id is sent as NULL, not as 0.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "LinkedId", linkedId.HasValue ? (object)linkedId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceFormName", sourceFormName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceColName", sourceColName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // SourceId is the final parameter. Unlike the three sibling methods, no retval
            // parameter follows, so the caller has no output parameter to read after execution.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SourceId", sourceId.HasValue ? (object)sourceId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));

            #endregion

            // Without retval, the logged list ends with SourceId. For example:
            // "dbo.sp_Add_FieldBasedValues: , LinkedFormName = 'A', LinkedColName = 'B', LinkedId
            // = '3', SourceFormName = '', SourceColName = '', SourceId = ''".
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The return shape is the same as the other methods: the statement and the raw command
            // share one unexecuted DbCommand.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
        }

        /// <summary>
        /// The sp_ add_ file exchanges
        /// </summary>
        /// <param name="dbConnection">The dbConnection</param>
        /// <param name="companyId">The company id</param>
        /// <param name="deptId">The dept id</param>
        /// <param name="fileName">The file name</param>
        /// <param name="fileFormatCode">The file format code</param>
        /// <param name="statusCode">The status code</param>
        /// <param name="grouping">The grouping</param>
        /// <param name="subGrouping">The sub grouping</param>
        /// <param name="title">The title</param>
        /// <param name="description">The description</param>
        /// <param name="keywords">The keywords</param>
        /// <param name="updateUserId">The update user id</param>
        /// <param name="fileSize">The file size</param>
        /// <param name="custom1">The custom1</param>
        /// <param name="custom2">The custom2</param>
        /// <param name="custom3">The custom3</param>
        /// <param name="custom4">The custom4</param>
        /// <param name="custom5">The custom5</param>
        /// <param name="custom6">The custom6</param>
        /// <param name="custom7">The custom7</param>
        /// <param name="custom8">The custom8</param>
        /// <param name="custom9">The custom9</param>
        /// <param name="custom10">The custom10</param>
        /// <param name="projId">The proj id</param>
        /// <param name="folderId">The folder id</param>
        /// <param name="fileNameZipped">The file name zipped</param>
        /// <param name="homeAddress">The home address</param>
        /// <param name="showDocsTo">The show docs to</param>
        /// <param name="isRemote">The is remote</param>
        /// <param name="fASTCommunityId">The fASTCommunity id</param>
        /// <param name="fASTProjId">The fASTProj id</param>
        /// <returns>The <see cref="OrmLiteStoredProcedureWrapper"/></returns>
        public static OrmLiteStoredProcedureWrapper SpAddFileExchanges(
            this IDbConnection dbConnection, 
            int? companyId = default(int?),  
            int? deptId = default(int?),  
            string fileName = default(string),  
            string fileFormatCode = default(string),  
            string statusCode = default(string),  
            string grouping = default(string),  
            string subGrouping = default(string),  
            string title = default(string),  
            string description = default(string),  
            string keywords = default(string),  
            int? updateUserId = default(int?),  
            string fileSize = default(string),  
            string custom1 = default(string),  
            string custom2 = default(string),  
            string custom3 = default(string),  
            string custom4 = default(string),  
            string custom5 = default(string),  
            string custom6 = default(string),  
            string custom7 = default(string),  
            string custom8 = default(string),  
            string custom9 = default(string),  
            string custom10 = default(string),  
            int? projId = default(int?),  
            int? folderId = default(int?),  
            string fileNameZipped = default(string),  
            string homeAddress = default(string),  
            string showDocsTo = default(string),  
            string isRemote = default(string),  
            string fASTCommunityId = default(string),  
            string fASTProjId = default(string))
        {
            // This builder has the largest parameter list in the file, thirty inputs plus retval.
            // It still follows the same create, name and enlist sequence.
            var dbCommand = (DbCommand)dbConnection.CreateCommand();
            dbCommand.CommandText = "dbo.sp_Add_FileExchanges";
            dbCommand.CommandType = CommandType.StoredProcedure;
            // The transaction is read from OrmLiteConfig at the moment the command is built, so a
            // transaction begun after this call returns is not picked up.
            dbCommand.Transaction = OrmLiteConfig.TSTransaction != null ?
                (DbTransaction)OrmLiteConfig.TSTransaction :
                null;
            #region Input Parameters

            // companyId and deptId are nullable ints, so a missing value reaches the procedure as
            // NULL.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "CompanyId", companyId.HasValue ? (object)companyId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "DeptId", deptId.HasValue ? (object)deptId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileName", fileName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileFormatCode", fileFormatCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "StatusCode", statusCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Grouping", grouping ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "SubGrouping", subGrouping ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Keywords", keywords ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "UpdateUserId", updateUserId.HasValue ? (object)updateUserId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            // fileSize is typed as a string and bound as DbType.String, not as a number. A size of
            // 2048 must be passed as "2048".
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileSize", fileSize ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // The ten custom fields are bound one by one, in order, each with its own null check.
            // Setting only custom3 sends a value for Custom3 and NULL for the other nine.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom1", custom1 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom2", custom2 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom3", custom3 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom4", custom4 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom5", custom5 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom6", custom6 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom7", custom7 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom8", custom8 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom9", custom9 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "Custom10", custom10 ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // projId and folderId come after the custom fields. They use the nullable-int pattern,
            // unlike fASTProjId further down, which is a string.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ProjId", projId.HasValue ? (object)projId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FolderId", folderId.HasValue ? (object)folderId.GetValueOrDefault() : DBNull.Value, ParameterDirection.Input, DbType.Int32));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FileNameZipped", fileNameZipped ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "HomeAddress", homeAddress ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "ShowDocsTo", showDocsTo ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // isRemote, like isActive in SpAddEscalationRules, is a string and not a bool. Callers
            // pass its text form.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "IsRemote", isRemote ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // fASTCommunityId and fASTProjId are strings bound as DbType.String, even though their
            // names end in Id. A numeric value has to be converted to text by the caller.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FASTCommunityId", fASTCommunityId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "FASTProjId", fASTProjId ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String));
            // retval is added last, after all thirty inputs, and is seeded with 0 until the
            // procedure sets it during execution.
            dbCommand.Parameters.Add(CreateNewParameter(dbCommand, "retval", 0, ParameterDirection.InputOutput, DbType.Int32));

            #endregion

            // With thirty-one parameters, this single debug line lists every argument value,
            // including homeAddress, keywords and the custom fields, each in single quotes.
            Log.Debug($"{dbCommand.CommandText}: {dbCommand.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The wrapper carries the fully bound command back to the caller, who executes it and
            // can then read retval from DbCommand.Parameters.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(dbCommand),
                DbCommand = dbCommand,
            };
        }

        #endregion
    }
}
