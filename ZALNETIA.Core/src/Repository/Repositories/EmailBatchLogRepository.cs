/*
 * Maps email batch log table rows to EmailBatchLog objects with int keys. The class has no members
 * besides its constructor, so every operation is the generic mapped base's behavior.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EmailBatchLogRepository : DataRepositoryBaseWithMapping<EmailBatchLog, TableEmailBatchLog, int>, IEmailBatchLogRepository
    {
        public EmailBatchLogRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
