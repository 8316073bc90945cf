/*
 * Exposes bulletins through the generic int-keyed mapped repository, using a single table model.
 * It adds no behaviour beyond passing its dependencies to the base class.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class BulletinRepository : DataRepositoryBaseWithMapping<Bulletin, TableBulletin, int>, IBulletinRepository
    {
        public BulletinRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
