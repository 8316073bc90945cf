/*
 * Links people to departments and reads them back. Add inserts one person-department row on a
 * write connection. GetUsersByDeptId and Count query the ViewPersonDept view with a department id
 * condition joined by AND to a caller filter on Person, which the domain mapper converts for the
 * view, and GetUsersByDeptId maps the rows back to Person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Repository;
using ZALNETIA.Core.Repository.Entity.DbModels;
using ServiceStack.Logging;
using ServiceStack.OrmLite;

namespace ZALNETIA.Core.Repository.SpecialRepositories
{
    public class PersonDeptRepository : IPersonDeptRepository
    {
        private readonly IConnectionProvider _connectionProvider;
        private readonly IDomainMapper _domainMapper;

        public PersonDeptRepository(IConnectionProvider connectionProvider, IDomainMapper domainMapper)
        {
            _connectionProvider = connectionProvider;
            _domainMapper = domainMapper;
        }

        /// <summary>
        /// Adds the specified dept to the specified user.
        /// </summary>
        /// <param name="deptId">dept id</param>
        /// <param name="userId">person id</param>
        public void Add(int deptId, int userId)
        {
            using (var con = _connectionProvider.GetWriteConnection())
            {
                // The added user is also recorded as UpdateUserId, and the two dates come from two
                // separate reads of local DateTime.Now, so they can differ slightly.
                con.Insert(new TablePersonDept { DeptId = deptId, UserId = userId, UpdateUserId = userId, DateCreated = DateTime.Now, DateUpdated = DateTime.Now });
            }
        }

        /// <summary>
        /// Unlike GetUsersByProjId, paging comes before the filter here and the filter is optional,
        /// so callers passing arguments by position must follow this order.
        /// </summary>
        public IEnumerable<Person> GetUsersByDeptId(int deptId, IPagingParams pagingParams = null, Expression<System.Func<Person, bool>> domainFilter = null)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var convertedFilter = _domainMapper.MapExpression<Person, ViewPersonDept>(domainFilter);

                var q = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonDept>();

                q.Where(x => x.DeptId == deptId).And(convertedFilter);

                // Null paging returns every matching row; otherwise Limit caps the rows returned
                // and Offset skips that many rows first.
                if (pagingParams != null)
                {
                    q.Rows = pagingParams.Limit;
                    q.Skip = pagingParams.Offset;
                }

                var persons = con.Select(q).ToList();
                
                return _domainMapper.Map<IEnumerable<ViewPersonDept>,IEnumerable<Person>>(persons);
            }
        }

        public int Count(int deptId, Expression<System.Func<Person, bool>> domainFilter)
        {
            using (var con = _connectionProvider.GetReadConnection())
            {
                var convertedFilter = _domainMapper.MapExpression<Person, ViewPersonDept>(domainFilter);

                var q = OrmLiteConfig.DialectProvider.ExpressionVisitor<ViewPersonDept>();
                q.Where(x => x.DeptId == deptId).And(convertedFilter);

                // Paging is not applied here, so the count is the total across all pages for the
                // same filter.
                return (int)con.Count(q);
            }
        }
    }
}
