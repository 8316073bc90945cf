/*
 * Reads sync items from the ViewSyncItem view. A filter written against the SyncItem domain type
 * is translated by the mapper into a view expression, then run as an OrmLite query on a read
 * connection with optional paging. The resulting rows are mapped back to SyncItem objects. The
 * repository holds no state beyond its injected provider and mapper.
 */
namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;
    using ZALNETIA.Common.Contracts;

    /// <summary>
    /// The sync item repository.
    /// </summary>
    public class SyncItemRepository : ISyncItemRepository
    {
        /// <summary>
        /// The _connection provider.
        /// </summary>
        private readonly IConnectionProvider _connectionProvider;

        /// <summary>
        /// The _mapper.
        /// </summary>
        private readonly IDomainMapper _mapper;

        /// <summary>
        /// Initializes a new instance of the <see cref="SyncItemRepository"/> class.
        /// </summary>
        /// <param name="connectionProvider">
        /// The connection provider.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        public SyncItemRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public IEnumerable<SyncItem> GetCollection(System.Linq.Expressions.Expression<System.Func<SyncItem, bool>> expression, IPagingParams paging)
        {
            // When the mapper yields null here, no WHERE clause is added below and every row of
            // the view is selected.
            System.Linq.Expressions.Expression<System.Func<ViewSyncItem,bool>> newQuery = _mapper.MapExpression<SyncItem, ViewSyncItem>(expression);
            List<ViewSyncItem> result;
            using (var db = _connectionProvider.GetReadConnection())
            {

                var dbq = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewSyncItem>();
                if (newQuery != null)
                {
                    dbq = dbq.Where(newQuery);
                }

                // Paging applies when either Limit or Offset is set; for example, Limit 20 with
                // Offset 40 returns rows 41 to 60 in Id order. A paging object with both values
                // null falls through to the unpaged branch.
                if (paging != null && (paging.Limit != null || paging.Offset != null))
                {
                    // A fixed Id order is imposed when no order is set, so that consecutive pages
                    // neither overlap nor skip rows.
                    if (string.IsNullOrEmpty(dbq.OrderByExpression))
                    {
                        dbq.OrderBy(x => x.Id);
                    }
                    dbq.Rows = paging.Limit;
                    dbq.Skip = paging.Offset;
                    result = db.Select(dbq);
                }
                else
                {
                    // The unpaged branch also defaults to Id order, so results come back in a
                    // predictable sequence.
                    if (string.IsNullOrEmpty(dbq.OrderByExpression))
                    {
                        dbq.OrderBy(x => x.Id);
                    }
                    result = db.Select(dbq);
                }
            }
            return _mapper.Map<IEnumerable<ViewSyncItem>, IEnumerable<SyncItem>>(result);
        }
    }
}
