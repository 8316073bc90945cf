/*
 * Offers one EntityLinkedToTest collection read whose filter and paging both default to null, with
 * no sorting or field-selection parameters.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IEntityLinkedToTestRepository : IDataRepository
    {
        IEnumerable<EntityLinkedToTest> GetCollection(Expression<Func<EntityLinkedToTest, bool>> query = null, IPagingParams paging = null);
    }
}
