/*
 * Repository for list-manager entities that adds nothing of its own. It reads through
 * `ViewListManager` and writes to `TableListManager` with int ids, and the base class does all
 * querying and mapping.
 */
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ListManagerRepository : DataRepositoryBaseWithMapping<ListManagerEntity, ViewListManager, TableListManager, int>, IListManagerRepository
    {
        public ListManagerRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        { }
    }
}
