/*
 * Wraps the generic Guid-keyed mapped repository for API keys and adds one lookup. The lookup runs
 * a stored procedure on a write connection it opens for the call and returns the procedure's
 * return value as a string.
 */
using System;
using System.Data;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Repository.StoredProcedures;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ApiKeyRepository : DataRepositoryBaseWithMapping<ApiKey, TableAPIKey, TableAPIKey, Guid>, IApiKeyRepository
    {
        private readonly IConnectionProvider _connectionProvider;

        public ApiKeyRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
        }

        public string SpGetApiKey(int userId, int deptId)
        {
            using (IDbConnection connection = _connectionProvider.GetWriteConnection())
            {
                // The procedure receives the department id before the user id, the reverse of this
                // method's parameter order. The result is cast with as, so a return value that is
                // not a string comes back as null rather than throwing.
                return StoredProcedures.StoredProcedures.SpGetAPIKey(connection, deptId, userId).ExecuteReturnRetvalObject() as string;
            }
        }
    }
}
