/*
 * Maps rows of the deleted custom field values table to CustomFieldValues objects keyed by int.
 * The class declares only a constructor, so every query and write is inherited from the generic
 * mapped base.
 */
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class DeletedCustomFieldValuesRepository : DataRepositoryBaseWithMapping<CustomFieldValues, TableCustomFieldValuesDeleted, int>, IDeletedCustomFieldValuesRepository
    {
        public DeletedCustomFieldValuesRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
        }

    }
}
