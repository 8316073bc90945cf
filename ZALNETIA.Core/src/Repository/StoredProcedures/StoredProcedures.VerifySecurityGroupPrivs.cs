using System.Data.Common;
using System.Data;
using System;
using System.Linq;
using ServiceStack.OrmLite;
using ServiceStack.Logging;

namespace ZALNETIA.Core.Repository.StoredProcedures
{
    /// <summary> Container class </summary>
    public static partial class StoredProcedures
    {

        /// <summary>
        /// Shared logger for the stored procedure wrappers; every call built here writes its
        /// command text and parameters at debug level.
        /// </summary>
        // Log is declared once for the whole partial class, in StoredProcedures.cs.
        // private static readonly ILog Log = LogManager.GetLogger();

        /// <summary>
        /// Builds the call to dbo.sp_Verify_SecurityGroupPrivs without running it; a null group id
        /// or privilege is sent as database NULL, not skipped.
        /// </summary>
        public static OrmLiteStoredProcedureWrapper SpVerifySecurityGroupPrivs(this IDbConnection dbConnection, int? securityGroupId = null, string securityPriv = null)
        {
            var cmd = (DbCommand)dbConnection.CreateCommand();
            cmd.CommandText = "dbo.sp_Verify_SecurityGroupPrivs";
            cmd.CommandType = CommandType.StoredProcedure;
            // Enlists the command in the ambient OrmLite transaction when one is set, so the check
            // sees uncommitted writes from that transaction.
            cmd.Transaction = OrmLiteConfig.TSTransaction != null ? (DbTransaction)OrmLiteConfig.TSTransaction : null;
            cmd.Parameters.Add(CreateNewParameter(cmd, @"SecurityGroupId", securityGroupId.HasValue ? (object)securityGroupId.Value : DBNull.Value, ParameterDirection.Input, DbType.Int32, 0));
            cmd.Parameters.Add(CreateNewParameter(cmd, @"SecurityPriv", securityPriv ?? (object)DBNull.Value, ParameterDirection.Input, DbType.String, 0));
            
            // The aggregate seeds with an empty string, so the logged list starts with ", ".
            Log.Debug(string.Format("{0}: {1}", cmd.CommandText,
                cmd.Parameters.OfType<DbParameter>()
                    .Select(x => string.Format("{0} = '{1}'", x.ParameterName, x.Value))
                    .Aggregate(string.Empty, (logText, next) => string.Format("{0}, {1}", logText, next))));

            return new OrmLiteStoredProcedureWrapper
            {
                Statement = new OrmLiteSPStatement(cmd),
                DbCommand = cmd
            };
        }
    }

}
