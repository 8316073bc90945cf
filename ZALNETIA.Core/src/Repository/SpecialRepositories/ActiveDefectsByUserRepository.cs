/*
 * Reads one user's active defect rows for one application code through a stored procedure wrapper
 * and maps each row to ActiveDefectsByUser.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class ActiveDefectsByUserRepository : IActiveDefectsByUserRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public ActiveDefectsByUserRepository(IConnectionProvider connectionProvider)
        {
            _connectionProvider = connectionProvider;
        }

        public IEnumerable<ActiveDefectsByUser> SpGetAgActiveDefectsByUserId(int userId, string appCode)
        {
            // ExecuteReturnList builds the whole list before the using block disposes the read
            // connection, so the returned rows no longer need that connection.
            using (var con = _connectionProvider.GetReadConnection())
            {
                return con.SpGetAgActiveDefectsByUserId(userId, appCode).ExecuteReturnList<ActiveDefectsByUser>();
            }
        }
    }
}
