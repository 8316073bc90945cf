/*
 * Provides int-keyed access to email backups through the mapped base, which reads through the
 * backup view and uses the backup table model; the class declares only a constructor passing
 * dependencies to that base.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class EmailBackupRepository : DataRepositoryBaseWithIntIdWithMapping<EmailBackup, ViewEmailBackup, TableEmailBackup>, IEmailBackupRepository
    {
        public EmailBackupRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
