/*
 * Int-keyed FilterItem repository whose single-item lookup and delete-by-id are replaced. The int
 * id is treated as a packed pair of filter id and sequence number. Deletion works only through a
 * predicate that the mapper translates into a TableFilterItem expression.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using ZALNETIA.Core.Contracts.Caching;

namespace ZALNETIA.Core.Repository.Repositories
{
    public class FilterItemRepository : DataRepositoryBaseWithMapping<FilterItem, TableFilterItem, int>, IFilterItemRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public FilterItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache qacRepositoryCache) : base(connectionProvider, mapper, qacRepositoryCache)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// The id is unpacked as filterId * 100 + seq; for example, 1203 gives filterId 12 and seq
        /// 3. Because of truncating integer division, -1203 gives -12 and -3. The method returns
        /// the first match, or the default value when nothing matches.
        /// </summary>
        public override FilterItem Get(int entityId)
        {
            var filterId = entityId/100;
            var seq = entityId - filterId*100;
            return GetCollection(fi => fi.FilterId == filterId && fi.Seq == seq).FirstOrDefault();
        }

        /// <summary>
        /// The predicate is written against FilterItem and translated to TableFilterItem, so it may
        /// only use members the mapper can translate. Every row that matches is deleted.
        /// </summary>
        public void Remove(System.Linq.Expressions.Expression<Func<FilterItem, bool>> expression)
        {
            var whereExpression = _mapper.MapExpression<FilterItem, TableFilterItem>(expression);

            using (var connection = _connectionProvider.GetWriteConnection())
            {
                connection.Delete(whereExpression);
            }
        }

        /// <summary>
        /// This always throws, which forces callers to use the expression overload.
        /// </summary>
        public override void Remove(int entityId)
        {
            throw new InvalidOperationException("Use overload with expression");
        }
    }
}
