/*
 * Repository for connector mappings keyed by `Guid`. It reads and writes the same
 * `TableItgMapping` type, and every operation is inherited from the base class. The domain type is
 * fully qualified in the base declaration.
 */
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Extensions;
using System.Linq.Expressions;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Common;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class MappingRepository : DataRepositoryBaseWithMapping<ZALNETIA.Common.Domain.Connector.Mapping, TableItgMapping, TableItgMapping, System.Guid>, IMappingRepository
    {
        public MappingRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        { }
    }
}
