/*
 * Guid-keyed repository for FieldLookupItem objects that adds a bulk delete. Remove converts the
 * domain items into TableItgFieldLookup rows with the domain mapper, then deletes them through
 * OrmLite on a write connection. TableItgFieldLookup fills both database-type slots of the base.
 */
using System;
using System.Collections.Generic;
using ZALNETIA.Common.Domain.Connector;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class FieldLookupItemRepository : DataRepositoryBaseWithMapping<FieldLookupItem, TableItgFieldLookup, TableItgFieldLookup, Guid>,
                                             IFieldLookupItemRepository
    {
        private readonly IDomainMapper _mapper;
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>
        /// The mapper and provider are kept here because Remove maps and opens connections itself.
        /// </summary>
        public FieldLookupItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// Mapping runs before any connection is opened, so a mapping failure throws without
        /// touching the database.
        /// </summary>
        public void Remove(IEnumerable<FieldLookupItem> items)
        {
            var dbItems = _mapper.Map<IEnumerable<FieldLookupItem>, IEnumerable<TableItgFieldLookup>>(items);
            using (var connection = _connectionProvider.GetWriteConnection())
            {
                // OrmLite deletes the mapped rows on the write connection, which is disposed when
                // the block ends.
                connection.DeleteAll(dbItems);
            }
        }
    }
}
