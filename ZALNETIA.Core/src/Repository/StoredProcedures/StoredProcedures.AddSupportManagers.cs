/*
 * Builds ADO.NET commands for five dbo stored procedures, each as an extension on IDbConnection,
 * but never executes them. Every method takes the same path: it creates a DbCommand from the
 * connection, names the procedure, enlists the command in the transaction held in
 * OrmLiteConfig.TSTransaction when one is set, adds one input parameter per argument with null
 * mapped to DBNull.Value, logs the call, and returns an OrmLiteStoredProcedureWrapper holding the
 * command and an OrmLiteSPStatement over it. Running the command, and reading back retval where it
 * exists, is left to the caller through that wrapper. The methods share no state apart from that
 * static transaction slot and the logger.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using ServiceStack;
using ServiceStack.DataAnnotations;
using ServiceStack.OrmLite;


namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {

		/// <summary>
        /// Adds the support manager properties.
        /// </summary>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="managerId">The manager identifier.</param>
        /// <param name="propertyName">Name of the property.</param>
        /// <param name="propertyValue">The property value.</param>
        /// <param name="indexOfProperty">Index of the property.</param>
        /// <param name="updateUserId">The update user identifier.</param>
        /// <returns></returns>
        public static OrmLiteStoredProcedureWrapper SpAddSupportManagerProperties(this IDbConnection dbConnection
            , int? managerId = null
            , string propertyName = null
            , string propertyValue = null
            , int? indexOfProperty = null
            , int? updateUserId = null
        )
		{
            // The cast is needed because IDbConnection.CreateCommand returns IDbCommand, while the
            // Transaction assignment below takes a DbTransaction and the wrapper stores a
            // DbCommand; a provider whose command is not a DbCommand throws InvalidCastException
            // here.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            // With CommandType.StoredProcedure the schema-qualified name is sent as a procedure
            // call, so argument values travel as parameters and are never spliced into SQL text.
            cmd.CommandText = "dbo.sp_Add_SupportManagerProperties";
            cmd.CommandType = CommandType.StoredProcedure;
            // Joins the transaction kept in OrmLiteConfig.TSTransaction, if any, so this call
            // commits or rolls back with the other work in it; with none set the command runs
            // outside any transaction. The slot is static, so whichever transaction it holds when
            // the command is built is the one used.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // The int? either boxes to its int value or falls through ?? to DBNull.Value. ADO.NET
            // treats a parameter whose Value is null as not supplied, so DBNull is what sends an
            // explicit SQL NULL: managerId 7 binds 7, an omitted managerId binds NULL.
            cmd.Parameters.Add(cmd.CreateNewParameter("ManagerId", (managerId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // String arguments follow the same null-to-DBNull rule as the nullable ints.
            cmd.Parameters.Add(cmd.CreateNewParameter("PropertyName", propertyName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("PropertyValue", propertyValue ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // The index is forwarded unchecked; no range or duplicate check is made on this side,
            // so any such rule belongs to the procedure.
            cmd.Parameters.Add(cmd.CreateNewParameter("IndexOfProperty", (indexOfProperty ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (updateUserId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // retval starts at 0 and is InputOutput so the procedure can overwrite it. The new
            // value appears in cmd.Parameters only after the caller executes the returned command;
            // read before that, it is still 0.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // Lists every parameter in order, retval included. Aggregate starts from string.Empty
            // and each step prepends a comma, so the text begins with one: managerId 7 and
            // propertyName Color give "dbo.sp_Add_SupportManagerProperties: , ManagerId = '7',
            // PropertyName = 'Color', ...". Free-text values are written out verbatim.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Nothing has run yet. The caller executes the command through Statement or DbCommand,
            // and nothing in this method disposes it.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
		}
		/// <summary>
        /// Adds the support manager properties binary field.
        /// </summary>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="managerId">The manager identifier.</param>
        /// <param name="fileName">Name of the file.</param>
        /// <param name="data">The data.</param>
        /// <param name="indexOfProperty">Index of the property.</param>
        /// <param name="updateUserId">The update user identifier.</param>
        /// <returns></returns>
        public static OrmLiteStoredProcedureWrapper SpAddSupportManagerPropertiesBinaryField(this IDbConnection dbConnection
            , int? managerId = null
            , string fileName = null
            , string data = null
            , int? indexOfProperty = null
            , int? updateUserId = null
        )
		{
            // Same construction as SpAddSupportManagerProperties, aimed at the binary-field
            // procedure.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Add_SupportManagerProperties_BinaryField";
            cmd.CommandType = CommandType.StoredProcedure;
            // Same ambient-transaction rule as the other methods: enlisted when the static slot is
            // set, standalone otherwise.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("ManagerId", (managerId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // FileName and Data are both declared as string and bound as DbType.String, so the
            // content is sent as text, and any encoding of it is up to the caller.
            cmd.Parameters.Add(cmd.CreateNewParameter("FileName", fileName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Data", data ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IndexOfProperty", (indexOfProperty ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // No retval parameter follows this one, unlike the other four methods, so the returned
            // command carries no output value to read back.
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (updateUserId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));

            // The logged list therefore ends at UpdateUserId.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
		}
		/// <summary>
        /// Adds the support manager properties form field.
        /// </summary>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="managerId">The manager identifier.</param>
        /// <param name="colName">Name of the col.</param>
        /// <param name="colCaption">The col caption.</param>
        /// <param name="defaultValue">The default value.</param>
        /// <param name="isColLocked">The is col locked.</param>
        /// <param name="isColVisible">The is col visible.</param>
        /// <param name="isRequired">The is required.</param>
        /// <param name="toolTip">The tool tip.</param>
        /// <param name="indexOfProperty">Index of the property.</param>
        /// <param name="updateUserId">The update user identifier.</param>
        /// <returns></returns>
        public static OrmLiteStoredProcedureWrapper SpAddSupportManagerPropertiesFormField(this IDbConnection dbConnection
            , int? managerId = null
            , string colName = null
            , string colCaption = null
            , string defaultValue = null
            , string isColLocked = null
            , string isColVisible = null
            , string isRequired = null
            , string toolTip = null
            , int? indexOfProperty = null
            , int? updateUserId = null
        )
		{
            // Same construction pattern, aimed at the form-field procedure, with the widest
            // parameter list in this class.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Add_SupportManagerProperties_FormField";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("ManagerId", (managerId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ColName", colName ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ColCaption", colCaption ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("DefaultValue", defaultValue ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // IsColLocked, IsColVisible and IsRequired are flags passed as strings rather than
            // booleans; the text given is forwarded unchanged, so its accepted format is set by
            // the procedure.
            cmd.Parameters.Add(cmd.CreateNewParameter("IsColLocked", isColLocked ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IsColVisible", isColVisible ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IsRequired", isRequired ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // ToolTip, like every string here, has no length given on this side, so any length
            // limit comes from the procedure's parameter declaration.
            cmd.Parameters.Add(cmd.CreateNewParameter("ToolTip", toolTip ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("IndexOfProperty", (indexOfProperty ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // The order of these Add calls also sets the order of entries in the debug line below.
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (updateUserId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));

            // Every form-field text, including captions, defaults and tooltips, lands verbatim in
            // this debug line.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
		}
		/// <summary>
        /// Adds the support managers.
        /// </summary>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="deptId">The department identifier.</param>
        /// <param name="projId">The proj identifier.</param>
        /// <param name="folderId">The folder identifier.</param>
        /// <param name="title">The title.</param>
        /// <param name="isActive">The is active.</param>
        /// <param name="description">The description.</param>
        /// <param name="entityCode">The entity code.</param>
        /// <param name="supportUrl">The support URL.</param>
        /// <param name="updateUserId">The update user identifier.</param>
        /// <param name="groupType">Type of the group.</param>
        /// <returns></returns>
        public static OrmLiteStoredProcedureWrapper SpAddSupportManagers(this IDbConnection dbConnection
            , int? deptId = null
            , int? projId = null
            , int? folderId = null
            , string title = null
            , string isActive = null
            , string description = null
            , string entityCode = null
            , string supportUrl = null
            , int? updateUserId = null
            , string groupType = null
        )
		{
            // Same construction pattern, aimed at the procedure that adds a support-manager
            // record.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Add_SupportManagers";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // DeptId, ProjId and FolderId are independent nullable ids; any combination, including
            // all NULL, is forwarded as given.
            cmd.Parameters.Add(cmd.CreateNewParameter("DeptId", (deptId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ProjId", (projId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("FolderId", (folderId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Title", title ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // isActive is passed as a string flag, not a boolean, and goes through unchanged.
            cmd.Parameters.Add(cmd.CreateNewParameter("IsActive", isActive ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EntityCode", entityCode ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("SupportUrl", supportUrl ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (updateUserId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // GroupType comes after UpdateUserId in both the signature and the parameter list, so
            // named arguments are the safer way to call this method.
            cmd.Parameters.Add(cmd.CreateNewParameter("GroupType", groupType ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // As in SpAddSupportManagerProperties, retval can be read only after the caller
            // executes the command.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // The caller owns the returned command and its parameters from here.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
		}
		/// <summary>
        /// Adds the task costs.
        /// </summary>
        /// <param name="dbConnection">The db connection.</param>
        /// <param name="taskId">The task identifier.</param>
        /// <param name="referenceNbr">The reference NBR.</param>
        /// <param name="description">The description.</param>
        /// <param name="estHrs">The est HRS.</param>
        /// <param name="actualHrs">The actual HRS.</param>
        /// <param name="estCost">The est cost.</param>
        /// <param name="actualCost">The actual cost.</param>
        /// <param name="updateUserId">The update user identifier.</param>
        /// <param name="dateUpdated">The date updated.</param>
        /// <param name="workPerformedBy">The work performed by.</param>
        /// <returns></returns>
        public static OrmLiteStoredProcedureWrapper SpAddTaskCosts(this IDbConnection dbConnection
            , int? taskId = null
            , string referenceNbr = null
            , string description = null
            , decimal? estHrs = null
            , decimal? actualHrs = null
            , decimal? estCost = null
            , decimal? actualCost = null
            , int? updateUserId = null
            , DateTime? dateUpdated = null
            , string workPerformedBy = null
        )
		{
            // Same construction pattern, aimed at the task-cost procedure, with decimal and
            // DateTime parameters alongside ints and strings.
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Add_TaskCosts";
            cmd.CommandType = CommandType.StoredProcedure;
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(cmd.CreateNewParameter("TaskId", (taskId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ReferenceNbr", referenceNbr ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("Description", description ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // The four hour and cost amounts are decimal? values bound as DbType.Decimal with no
            // rounding here; estHrs 1.25m is sent as 1.25, and any scale limit is applied by the
            // provider or the procedure.
            cmd.Parameters.Add(cmd.CreateNewParameter("EstHrs", (estHrs ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActualHrs", (actualHrs ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("EstCost", (estCost ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("ActualCost", (actualCost ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Decimal, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("UpdateUserId", (updateUserId ?? (object)DBNull.Value), ParameterDirection.Input, DbType.Int32, 0));
            // DateUpdated comes from the caller rather than the clock; leaving it null sends NULL.
            cmd.Parameters.Add(cmd.CreateNewParameter("DateUpdated", (dateUpdated ?? (object)DBNull.Value), ParameterDirection.Input, DbType.DateTime, 0));
            cmd.Parameters.Add(cmd.CreateNewParameter("WorkPerformedBy", workPerformedBy ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            // retval starts at 0 and holds the procedure's output only after execution.
            cmd.Parameters.Add(cmd.CreateNewParameter("retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));

            // The interpolation formats decimal and DateTime values with the current culture, so
            // this log text can differ between machines, while the bound parameter values do not.
            Log.Debug($"{cmd.CommandText}: {cmd.Parameters.OfType<DbParameter>().Select(x => $"{x.ParameterName} = '{x.Value}'").Aggregate(string.Empty, (logText, next) => $"{logText}, {next}")}");

            // Returned unexecuted, like the other four methods.
            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
		}
	}
}
