/*
 * Read-only contract returning EntityLinkedToTest records for a filter expression with paging
 * parameters.
 */
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IEntityLinkedToTestManager
    {
        IEnumerable<EntityLinkedToTest> GetCollection(Expression<System.Func<EntityLinkedToTest, bool>> expression, IPagingParams pagingParams);
    }
}
