/*
 * Builds ADO.NET stored-procedure commands as extension methods on IDbConnection, one method per
 * procedure, each returning an OrmLiteStoredProcedureWrapper that holds the prepared but
 * unexecuted command. Every method follows the same steps: create a command from the connection,
 * name the procedure, enlist it in OrmLiteConfig.TSTransaction when that is set, add one input
 * parameter per argument with null mapped to DBNull.Value, and write a debug line listing every
 * parameter. Three of the four methods also append an Int32 "retval" InputOutput parameter last.
 * Running and disposing the command fall to whoever uses the returned wrapper.
 * IsSensitiveParameter is used only by the SpAddDeptApps log line, to mask selected values.
 */
using ServiceStack.OrmLite;
using ServiceStack.Logging;
using System;
using System.Linq;
using System.Data;
using System.Data.Common;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    public static partial class StoredProcedures
    {
        /// <summary>
        /// Prepares dbo.sp_Add_DashboardPages with ten optional inputs and a retval parameter.
        /// Every argument defaults to null, so a caller can name only the arguments it needs and
        /// the rest reach the procedure as SQL NULL. Parameters are added in a fixed order, with
        /// AppCode first and retval last, and that order is the order they appear in the log line.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddDashboardPages(this IDbConnection dbConnection
            , string appCode = null
            , int? deptId = null
            , string dashboardPageName = null
            , string dashboardPageCaption = null
            , int? sortOrder = null
            , string isActive = null
            , string isPublic = null
            , int? projId = null
            , int? updateUserId = null
            , string securityEntity = null
            )
        {
            // The cast to DbCommand is needed because DbParameter, DbTransaction and the Statement
            // wrapper all work on DbCommand rather than IDbCommand; a provider whose command does
            // not derive from DbCommand would throw InvalidCastException here.
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Add_DashboardPages";
            command.CommandType = System.Data.CommandType.StoredProcedure;
            // When OrmLiteConfig.TSTransaction is set, the command joins that transaction, so its
            // writes commit or roll back with the caller's other work. Otherwise Transaction stays
            // null and the command runs on its own.
            command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // A null argument is sent as DBNull.Value, because a plain null parameter value is not
            // read as SQL NULL. The (object) cast gives both arms of the conditional a common type
            // so the string or int branch can compile.
            command.Parameters.Add(
                CreateNewParameter(command, "AppCode", appCode == null ? (object)System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String, 0));
            // The explicit (int) cast unwraps the nullable. It runs only after the null check, so
            // it cannot throw InvalidOperationException. For example, deptId = 7 is sent as a
            // boxed Int32 7, and deptId = null is sent as DBNull.Value.
            command.Parameters.Add(
                CreateNewParameter(command, "DeptId", deptId == null ? (object)System.DBNull.Value : (int)deptId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "DashboardPageName", dashboardPageName == null ? (object)System.DBNull.Value : dashboardPageName, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "DashboardPageCaption", dashboardPageCaption == null ? (object)System.DBNull.Value : dashboardPageCaption, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "SortOrder", sortOrder == null ? (object)System.DBNull.Value : (int)sortOrder, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "isActive", isActive == null ? (object)System.DBNull.Value : isActive, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "isPublic", isPublic == null ? (object)System.DBNull.Value : isPublic, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ProjId", projId == null ? (object)System.DBNull.Value : (int)projId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "UpdateUserId", updateUserId == null ? (object)System.DBNull.Value : (int)updateUserId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "SecurityEntity", securityEntity == null ? (object)System.DBNull.Value : securityEntity, ParameterDirection.Input, DbType.String, 0));

            // retval starts at 0 with direction InputOutput, so after the caller executes the
            // command it can read the value the procedure wrote back from this parameter in
            // DbCommand.Parameters. If the procedure never sets it, 0 is what a caller would see.
            command.Parameters.Add(CreateNewParameter(command, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // Builds one debug line as "name = 'value'" pairs. Because Aggregate seeds with
            // string.Empty and formats "{0}, {1}", the list starts with a comma. For example,
            // AppCode = "X" and DeptId = 5 give "dbo.sp_Add_DashboardPages: , AppCode = 'X',
            // DeptId = '5', …". DBNull values print as '' because DBNull.ToString() returns an
            // empty string.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");

            // Statement and DbCommand reference the same command object, so parameter values read
            // through either one are the same. The caller owns this command from here on.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }

        /// <summary>
        /// Prepares dbo.sp_Add_DbLogs with eight optional inputs. This method adds no retval
        /// parameter, so the parameter list holds only the inputs and no value is read back through
        /// the collection.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddDbLogs(this IDbConnection dbConnection
            , int? userId = null
            , string appCode = null
            , int? projId = null
            , string severityCode = null
            , string errSource = null
            , int? errNumber = null
            , string description = null
            , string version = null
            )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Add_DbLogs";
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            // UserId and ProjId follow the same nullable-int pattern as above: null becomes
            // DBNull.Value, and anything else is unwrapped to Int32.
            command.Parameters.Add(
                CreateNewParameter(command, "UserId", userId == null ? (object)System.DBNull.Value : (int)userId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "AppCode", appCode == null ? (object)System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ProjId", projId == null ? (object)System.DBNull.Value : (int)projId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "SeverityCode", severityCode == null ? (object)System.DBNull.Value : severityCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ErrSource", errSource == null ? (object)System.DBNull.Value : errSource, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ErrNumber", errNumber == null ? (object)System.DBNull.Value : (int)errNumber, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "Description", description == null ? (object)System.DBNull.Value : description, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "Version", version == null ? (object)System.DBNull.Value : version, ParameterDirection.Input, DbType.String, 0));

            // The log line lists all eight inputs, including Description and ErrSource, as given,
            // with no masking.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }

        /// <summary>
        /// Prepares dbo.sp_Add_Delegates with eight optional inputs plus a trailing retval. UserId
        /// and DelegateUserId are separate Int32 inputs, and CanRead and CanUpdate are passed as
        /// strings rather than booleans, exactly as the caller supplies them.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddDelegates(this IDbConnection dbConnection
            , int? projId = null
            , int? userId = null
            , int? delegateUserId = null
            , string canRead = null
            , string canUpdate = null
            , int? updateUserId = null
            , string entityCode = null
            , string typeCode = null
            )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Add_Delegates";
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            command.Parameters.Add(
                CreateNewParameter(command, "ProjId", projId == null ? (object)System.DBNull.Value : (int)projId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "UserId", userId == null ? (object)System.DBNull.Value : (int)userId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "DelegateUserId", delegateUserId == null ? (object)System.DBNull.Value : (int)delegateUserId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "CanRead", canRead == null ? (object)System.DBNull.Value : canRead, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "CanUpdate", canUpdate == null ? (object)System.DBNull.Value : canUpdate, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "UpdateUserId", updateUserId == null ? (object)System.DBNull.Value : (int)updateUserId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "EntityCode", entityCode == null ? (object)System.DBNull.Value : entityCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "TypeCode", typeCode == null ? (object)System.DBNull.Value : typeCode, ParameterDirection.Input, DbType.String, 0));

            // As in the other methods, retval is added after every input parameter and starts at
            // 0, so a caller reads it back after execution.
            command.Parameters.Add(CreateNewParameter(command, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");

            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }

        /// <summary>
        /// Prepares dbo.sp_Add_DeptApps with twenty-seven optional inputs covering DeptId and
        /// AppCode, payer and card details, subscription dates, billing amounts, pricing, ClientId,
        /// a connection string, an IP address and GlobalID, followed by retval. It is the only
        /// method whose log line masks values, through IsSensitiveParameter.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpAddDeptApps(this IDbConnection dbConnection
            , int? deptId = null
            , string appCode = null
            , int? payerUserId = null
            , string cCNbr = null
            , string cCTypeCode = null
            , string cCExpireDate = null
            , string cCName = null
            , string mgrName = null
            , string mgrPhone = null
            , DateTime? dateSubBegin = null
            , DateTime? dateSubEnd = null
            , DateTime? dateLastBill = null
            , decimal? lastBillAmt = null
            , decimal? totalBillAmt = null
            , string marketingCode = null
            , string fileAttachmentPath = null
            , int? updateUserId = null
            , int? affiliateId = null
            , string pricingPlan = null
            , int? licenseNbrUsers = null
            , decimal? subscriptionPrice = null
            , string productType = null
            , string promotionCode = null
            , int? clientId = null
            , string dbConnectionString = null
            , string iPAddress = null
            , string globalID = null
            )
        {
            var command = (DbCommand)dbConnection.CreateCommand();
            command.CommandText = "dbo.sp_Add_DeptApps";
            command.CommandType = System.Data.CommandType.StoredProcedure;
            command.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            command.Parameters.Add(
                CreateNewParameter(command, "DeptId", deptId == null ? (object)System.DBNull.Value : (int)deptId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "AppCode", appCode == null ? (object)System.DBNull.Value : appCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "PayerUserId", payerUserId == null ? (object)System.DBNull.Value : (int)payerUserId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "CCNbr", cCNbr == null ? (object)System.DBNull.Value : cCNbr, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "CCTypeCode", cCTypeCode == null ? (object)System.DBNull.Value : cCTypeCode, ParameterDirection.Input, DbType.String, 0));
            // CCExpireDate is a string sent as DbType.String, not a DateTime, so no date
            // conversion happens here. Whatever text the caller passes reaches the procedure
            // unchanged.
            command.Parameters.Add(
                CreateNewParameter(command, "CCExpireDate", cCExpireDate == null ? (object)System.DBNull.Value : cCExpireDate, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "CCName", cCName == null ? (object)System.DBNull.Value : cCName, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "MgrName", mgrName == null ? (object)System.DBNull.Value : mgrName, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "MgrPhone", mgrPhone == null ? (object)System.DBNull.Value : mgrPhone, ParameterDirection.Input, DbType.String, 0));
            // The nullable DateTime arguments are unwrapped and sent as DbType.DateTime. A null
            // date becomes SQL NULL rather than DateTime.MinValue.
            command.Parameters.Add(
                CreateNewParameter(command, "DateSubBegin", dateSubBegin == null ? (object)System.DBNull.Value : (DateTime)dateSubBegin, ParameterDirection.Input, DbType.DateTime, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "DateSubEnd", dateSubEnd == null ? (object)System.DBNull.Value : (DateTime)dateSubEnd, ParameterDirection.Input, DbType.DateTime, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "DateLastBill", dateLastBill == null ? (object)System.DBNull.Value : (DateTime)dateLastBill, ParameterDirection.Input, DbType.DateTime, 0));
            // The money amounts are sent as DbType.Decimal, which keeps the exact decimal value
            // with no floating-point rounding on the way in. A null amount becomes DBNull.Value.
            command.Parameters.Add(
                CreateNewParameter(command, "LastBillAmt", lastBillAmt == null ? (object)System.DBNull.Value : (decimal)lastBillAmt, ParameterDirection.Input, DbType.Decimal, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "TotalBillAmt", totalBillAmt == null ? (object)System.DBNull.Value : (decimal)totalBillAmt, ParameterDirection.Input, DbType.Decimal, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "MarketingCode", marketingCode == null ? (object)System.DBNull.Value : marketingCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "FileAttachmentPath", fileAttachmentPath == null ? (object)System.DBNull.Value : fileAttachmentPath, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "UpdateUserId", updateUserId == null ? (object)System.DBNull.Value : (int)updateUserId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "AffiliateId", affiliateId == null ? (object)System.DBNull.Value : (int)affiliateId, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "PricingPlan", pricingPlan == null ? (object)System.DBNull.Value : pricingPlan, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "LicenseNbrUsers", licenseNbrUsers == null ? (object)System.DBNull.Value : (int)licenseNbrUsers, ParameterDirection.Input, DbType.Int32, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "SubscriptionPrice", subscriptionPrice == null ? (object)System.DBNull.Value : (decimal)subscriptionPrice, ParameterDirection.Input, DbType.Decimal, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ProductType", productType == null ? (object)System.DBNull.Value : productType, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "PromotionCode", promotionCode == null ? (object)System.DBNull.Value : promotionCode, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "ClientId", clientId == null ? (object)System.DBNull.Value : (int)clientId, ParameterDirection.Input, DbType.Int32, 0));
            // DbConnectionString is one of the three names IsSensitiveParameter matches, so its
            // value appears as *** in the debug line below. The parameter itself still carries the
            // real value.
            command.Parameters.Add(
                CreateNewParameter(command, "DbConnectionString", dbConnectionString == null ? (object)System.DBNull.Value : dbConnectionString, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "IPAddress", iPAddress == null ? (object)System.DBNull.Value : iPAddress, ParameterDirection.Input, DbType.String, 0));
            command.Parameters.Add(
                CreateNewParameter(command, "GlobalID", globalID == null ? (object)System.DBNull.Value : globalID, ParameterDirection.Input, DbType.String, 0));

            // The trailing retval works as in the other methods: it starts at 0 and is read back
            // by the caller after execution.
            command.Parameters.Add(CreateNewParameter(command, "retval", 0, ParameterDirection.InputOutput, DbType.Int32, 0));
            // Each parameter name goes through IsSensitiveParameter first. A match logs "***" in
            // place of the value, and every other parameter logs its value as-is. For example,
            // CCNbr = "4111…" appears as "CCNbr = '***'", while AppCode = "X" still appears as
            // "AppCode = 'X'". Masking affects only this log string and never the values sent to
            // the procedure.
            Log.Debug($"{command.CommandText}: {command.Parameters.OfType<DbParameter>().Select((x) => string.Format("{0} = '{1}'", x.ParameterName, IsSensitiveParameter(x.ParameterName) ? "***" : x.Value)).Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))}");

            // As with the other methods, the caller receives the command unexecuted and is
            // responsible for running and disposing it.
            return new OrmLiteStoredProcedureWrapper { Statement = new OrmLiteSPStatement(command), DbCommand = command };
        }

        private static bool IsSensitiveParameter(string parameterName)
        {
            // The null check maps a null name to an empty string before TrimStart, so a parameter
            // with no name falls through all three comparisons instead of throwing. TrimStart
            // removes every leading '@', so "@@CCNbr" also reduces to "CCNbr".
            var name = (parameterName ?? string.Empty).TrimStart('@');
            // Matching uses whole-name OrdinalIgnoreCase equality, so names that only contain
            // these words, such as "CCName" or "CCTypeCode", are not masked. Masking another
            // parameter means adding its name to this list.
            return string.Equals(name, "CCNbr", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "CCExpireDate", StringComparison.OrdinalIgnoreCase)
                || string.Equals(name, "DbConnectionString", StringComparison.OrdinalIgnoreCase);
        }

    }
}
