/*
 * Exposes bug history records through the generic Guid-keyed mapped repository, which is
 * parameterised with a view model and a table model. It only passes its dependencies to the base
 * class.
 */
using System;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class BugsHistoryRepository : DataRepositoryBaseWithMapping<BugsHistory, ViewBugsHistory ,TableBugsHistory, Guid>, IBugsHistoryRepository
    {
        public BugsHistoryRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }
    }
}
