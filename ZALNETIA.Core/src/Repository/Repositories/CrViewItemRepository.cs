/*
 * Provides CrViewItem data access on top of the mapping repository base. It adds a bulk delete
 * driven by a domain-level predicate, which is translated to the table model before OrmLite runs
 * it.
 */
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

 
namespace ZALNETIA.Core.Repository.Repositories
{
    public class CrViewItemRepository : DataRepositoryBaseWithMapping<CrViewItem, TableCrViewItem, int>, ICrViewItemRepository
    {
        /// <summary>
        /// The mapper and connection provider are kept here as well as in the base, because Remove
        /// needs them directly.
        /// </summary>
        private readonly IDomainMapper _mapper;
        private readonly IConnectionProvider _connectionProvider;
        public CrViewItemRepository(IConnectionProvider connectionProvider, IDomainMapper mapper, IQacRepositoryCache zalnetiaRepositoryCache) :base(connectionProvider, mapper, zalnetiaRepositoryCache)
        {
            _mapper = mapper;
            _connectionProvider = connectionProvider;
        }

        /// <summary>
        /// Every TableCrViewItem row matching the predicate is deleted in one statement on a write
        /// connection. The predicate is first rewritten over TableCrViewItem so OrmLite can turn it
        /// into a WHERE clause.
        /// </summary>
        public void Remove(Expression<System.Func<CrViewItem, bool>> expression)
        {var dbExpression =_mapper.MapExpression<CrViewItem, TableCrViewItem>(expression);

            using var con = _connectionProvider.GetWriteConnection();
            con.Delete(dbExpression);
        }
    }
}
