/*
 * Lists and counts Person records by project id and a Person filter expression; only the list
 * takes paging, which defaults to null.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPersonCurrProjRepository : IDataRepository
    {
        IEnumerable<Person> GetUsersByProjId(int projId, Expression<Func<Person, bool>> domainFilter, IPagingParams pagingParams = null);

        int Count(int projId, Expression<Func<Person, bool>> domainFilter);
    }
}
