/*
 * Pages and counts the people in a project by querying the ViewPersonsCurrProj view. The query
 * uses a project id condition plus a caller filter written against Person, which the domain mapper
 * rewrites for the view, and rows are mapped back to Person on the way out. Count applies the same
 * conditions without paging, so a caller can show one page and the total.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class PersonCurrProjRepository : IPersonCurrProjRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _mapper;

        public PersonCurrProjRepository(IConnectionProvider connectionProvider, IDomainMapper mapper)
        {
            _connectionProvider = connectionProvider;
            _mapper = mapper;
        }

        public IEnumerable<Person> GetUsersByProjId(int projId, Expression<System.Func<Person, bool>> domainFilter, IPagingParams pagingParams = null)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var convertedFilter = _mapper.MapExpression<Person, ViewPersonsCurrProj>(domainFilter);

                var q = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonsCurrProj>();
                
                q.Where(x => x.ProjId == projId);
                
                // Limit sets the number of rows and Offset the rows skipped; for example, Limit 20
                // and Offset 40 return rows 41 to 60. Without paging params, every matching row is
                // returned.
                if (pagingParams != null)
                {
                    q.Rows = pagingParams.Limit;
                    q.Skip = pagingParams.Offset;
                }

                // The mapped filter is joined with AND to the project condition just before the
                // query runs, so both conditions apply.
                var persons = con.Select(q.And(convertedFilter)).ToList();

                return _mapper.Map<IEnumerable<ViewPersonsCurrProj>, IEnumerable<Person>>(persons);
            }
        }

        public int Count(int projId, Expression<System.Func<Person, bool>> domainFilter)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var convertedFilter = _mapper.MapExpression<Person, ViewPersonsCurrProj>(domainFilter);

                var q = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonsCurrProj>();
                q.Where(x => x.ProjId == projId).And(convertedFilter);

                return (int)con.Count(q);
            }
        }
    }
}
