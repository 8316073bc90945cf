/*
 * Exposes CustomFieldValues records through the int-keyed mapping repository base, handing it the
 * connection provider, mapper and cache. Everything it does is inherited, with
 * TableCustomFieldValue given for both table type arguments.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class CustomFieldValuesRepository : DataRepositoryBaseWithIntIdWithMapping<CustomFieldValues, TableCustomFieldValue, TableCustomFieldValue>, ICustomFieldValuesRepository
    {
        public CustomFieldValuesRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) :base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
        }
    }
}
