/*
 * Repository for field-mapping items keyed by `Guid`. The same table type, `TableItgFieldMapping`,
 * serves for both reading and writing. Besides the base CRUD, it adds a batch delete that maps
 * domain items to table rows.
 */
using System.Collections.Generic;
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
    public class MappingItemRepository : DataRepositoryBaseWithMapping<MappingItem, TableItgFieldMapping, TableItgFieldMapping, System.Guid>, IMappingItemRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public MappingItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache)
            : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public void Remove(IEnumerable<MappingItem> items)
        {
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // The items are mapped to table rows, and those rows are handed to OrmLite's
                // `DeleteAll` on one write connection. An empty input therefore maps to an empty
                // set of rows to delete.
                var tableObject = _mapper.Map<IEnumerable<MappingItem>, IEnumerable<TableItgFieldMapping>>(items);
                connection.DeleteAll(tableObject);
            }
        }
    }
}
