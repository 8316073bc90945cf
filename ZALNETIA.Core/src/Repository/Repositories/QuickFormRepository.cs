/*
 * Repository for quick forms whose behaviour comes from the mapping base class, keyed by int and
 * mapped to a table model with no view.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class QuickFormRepository : DataRepositoryBaseWithMapping<QuickForm, TableQuickForm,int>, IQuickFormRepository
    {
        public QuickFormRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache) { }
    }
}
