using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Users of one department; Count takes the same filter as the listing.
    /// </summary>
    public interface IPersonDeptRepository : IDataRepository
    {
        void Add(int deptId, int userId);

        /// <summary>
        /// pagingParams has no default here, unlike the project-based variant.
        /// </summary>
        IEnumerable<Person> GetUsersByDeptId(int deptId, IPagingParams pagingParams, Expression<Func<Person, bool>> domainFilter);

        int Count(int deptId, Expression<Func<Person, bool>> domainFilter);
    }
}
