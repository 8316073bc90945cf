/*
 * Returns linked-entity rows from ViewEntityLinkedToTest without the shared repository base: a
 * filter written against the EntityLinkedToTest domain type is translated by the mapper into one
 * over the view, applied on a read connection, optionally paged, and the rows are mapped back to
 * domain objects.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;
using System.Data;
using System.Linq;

namespace ZALNETIA.Core.Repository.Repositories
{
    #pragma warning disable 1591
    public class EntityLinkedToTestRepository : IEntityLinkedToTestRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public EntityLinkedToTestRepository(IConnectionProvider connectionProvider, IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public IEnumerable<EntityLinkedToTest> GetCollection(Expression<Func<EntityLinkedToTest, bool>> query = null, IPagingParams paging = null)
        {
            var dbQuery = _mapper.MapExpression<EntityLinkedToTest, ViewEntityLinkedToTest>(query);
            List<ViewEntityLinkedToTest> data;
            using (IDbConnection conn = _connectionProvider.GetReadConnection())
            {
                var exp = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewEntityLinkedToTest>();
                // A null translated filter adds no WHERE condition, so every row of the view is
                // returned.
                if (dbQuery!=null)
                    exp = exp.Where(dbQuery);

                // Paging is applied only when Limit or Offset has a value; a paging object with
                // both null falls through to the unpaged branch.
                if (paging != null && (paging.Limit.HasValue || paging.Offset.HasValue))
                {
                    // An order is set before Rows and Skip so pages come from a fixed sequence;
                    // for example Limit 20 with Offset 40 returns rows 41 to 60 ordered by Entity.
                    if (string.IsNullOrEmpty(exp.OrderByExpression))
                        exp.OrderBy(x => x.Entity);
                    exp.Rows = paging.Limit;
                    exp.Skip = paging.Offset;
                    data = conn.Select(exp);
                }
                else
                {
                    if (string.IsNullOrEmpty(exp.OrderByExpression))
                        exp.OrderBy(x => x.Entity);
                    data = conn.Select(exp);
                }
            }
            
            return _mapper.Map<IEnumerable<ViewEntityLinkedToTest>, IEnumerable<EntityLinkedToTest>>(data);
        }
    }
}
