/*
 * Adds a Remove overload that selects FilterItem rows by a predicate expression rather than by id.
 */
using System;
using System.Linq.Expressions;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IFilterItemRepository : IDataRepository<FilterItem, int>
    {
        void Remove(Expression<Func<FilterItem, bool>> expression);
    }
}
