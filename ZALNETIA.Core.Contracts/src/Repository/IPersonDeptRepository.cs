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
        /// Without paging or filter every user of the department is returned.
        /// </summary>
        IEnumerable<Person> GetUsersByDeptId(int deptId, IPagingParams pagingParams = null, Expression<Func<Person, bool>> domainFilter = null);

        int Count(int deptId, Expression<Func<Person, bool>> domainFilter);
    }
}
