namespace ZALNETIA.Core.Repository.Repositories
{
    using Common.Domain;
    using Contracts.Repository;
    using Entity.DbModels;
    using ServiceStack.OrmLite;
    using System.Collections.Generic;
    using ZALNETIA.Common.Contracts;

    /// <summary>
    /// The release stat repository.
    /// </summary>
    public class ReleaseStatRepository : IReleaseStatRepository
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
        /// Initializes a new instance of the <see cref="ReleaseStatRepository"/> class.
        /// </summary>
        /// <param name="connectionProvider">
        /// The connection provider.
        /// </param>
        /// <param name="mapper">
        /// The mapper.
        /// </param>
        public ReleaseStatRepository(
            IConnectionProvider connectionProvider,
            IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        /// <summary>
        /// The update.
        /// </summary>
        /// <param name="releaseStat">
        /// The release stat.
        /// </param>
        public void Update(ReleaseStat releaseStat)
        {
            // Maps the domain object to its table row first, so the update is keyed on whatever
            // primary key the mapped TableReleaseStat carries.
            var updateItem = _mapper.Map<ReleaseStat, TableReleaseStat>(releaseStat);
            using (var db = _connectionProvider.GetWriteConnection())
            {
                db.Update(updateItem);
            }
        }

        public IEnumerable<ReleaseStat> GetCollection(System.Linq.Expressions.Expression<System.Func<ReleaseStat, bool>> query = null, IPagingParams paging = null)
        {
            // Translates the domain predicate into one over TableReleaseStat; a null query leaves
            // newQuery null and every row is selected.
            System.Linq.Expressions.Expression<System.Func<TableReleaseStat, bool>> newQuery = _mapper.MapExpression<ReleaseStat, TableReleaseStat>(query);
            List<TableReleaseStat> result;
            using (var db = _connectionProvider.GetReadConnection())
            {
                var dbq = OrmLiteConfig.DialectProvider.ExpressionVisitor<TableReleaseStat>();
                if (newQuery != null)
                {
                    dbq = dbq.Where(newQuery);
                }

                // Paging applies when either Limit or Offset is set, so a lone offset still skips
                // rows and a lone limit still caps them.
                if (paging != null && (paging.Limit != null || paging.Offset != null))
                {
                    // A stable order keeps pages from overlapping or dropping rows between calls,
                    // so FKID is used only when the query has no order of its own.
                    if (string.IsNullOrEmpty(dbq.OrderByExpression))
                    {
                        dbq.OrderBy(x => x.FKID);
                    }
                    dbq.Rows = paging.Limit;
                    dbq.Skip = paging.Offset;
                    result = db.Select(dbq);
                }
                else
                {
                    if (string.IsNullOrEmpty(dbq.OrderByExpression))
                    {
                        dbq.OrderBy(x => x.FKID);
                    }
                    result = db.Select(dbq);
                }
            }
            return _mapper.Map<IEnumerable<TableReleaseStat>, IEnumerable<ReleaseStat>>(result);
        }

        /// <summary>
        /// Recalculates the stored statistics of the release (or iteration/build) id through
        /// sp_UpdateReleaseStats; entityCode names the kind of record whose change triggers it.
        /// </summary>
        public void UpdateReleaseStats(int id, string entityCode)
        {
            using (var db = _connectionProvider.GetWriteConnection())
            {
                StoredProcedures.StoredProcedures.SpUpdateReleaseStats(db, id, entityCode).Statement.ExecuteNonQuery();
            }
        }
    }
}
