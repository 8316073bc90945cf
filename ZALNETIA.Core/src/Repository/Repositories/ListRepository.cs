/*
 * Repository for `List` entities that adds nothing of its own. It reads through `ViewList` and
 * writes to `TableList` with int ids, and all behaviour comes from the base class.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class ListRepository : DataRepositoryBaseWithMapping<List, ViewList, TableList, int>, IListRepository
    {
        public ListRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        { }
    }
}
