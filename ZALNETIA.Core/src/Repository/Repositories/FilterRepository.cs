/*
 * Int-keyed Filter repository with one query that runs a stored procedure. GetFilters opens a read
 * connection, reads the procedure's rows into TableFilter objects with OrmLite, and maps them to
 * Filter with the domain mapper.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.StoredProcedures;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class FilterRepository : DataRepositoryBaseWithMapping<Filter, TableFilter, int>, IFilterRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        /// <summary>
        /// The provider and mapper are kept because GetFilters opens connections and maps results
        /// itself.
        /// </summary>
        public FilterRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// The procedure takes its arguments in the order deptId, userId, entityCode, projId, which
        /// differs from this method's parameter order.
        /// </summary>
        public IEnumerable<Filter> GetFilters(string entityCode, int projId, int deptId, int userId)
        {
            using (var connection = _connectionProvider.GetReadConnection())
            {
                // The reader is converted to a list while the connection is still open, before any
                // mapping happens.
                var data = StoredProcedures.StoredProcedures.SpGetFilters(connection, deptId, userId, entityCode, projId)
                                           .DbCommand.ExecuteReader()
                                           .ConvertToList<TableFilter>();
                // Mapping works on the list already read, and the result is returned from inside
                // the using block.
                return _mapper.Map<IEnumerable<TableFilter>, IEnumerable<Filter>>(data);
            }
        }
    }
}
