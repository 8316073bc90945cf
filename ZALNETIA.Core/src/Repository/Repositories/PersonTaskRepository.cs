/*
 * Repository for person tasks whose behaviour comes entirely from the mapping base class, typed by
 * domain, view and table models.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class PersonTaskRepository : DataRepositoryBaseWithIntIdWithMapping<PersonTask, ViewPersonTask, TablePersonTask>, IPersonTaskRepository
    {
        public PersonTaskRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache) { }
    }
}
