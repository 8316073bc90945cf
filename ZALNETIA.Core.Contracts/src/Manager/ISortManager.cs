/*
 * Adds to the generic Sort manager a call that reads a Sort's SortOrderBy entries and a call that
 * sets them, returning the Sort.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISortManager : IManagerContract<Sort, int>
    {
        IEnumerable<SortOrderBy> GetOrderBy(Sort sort);
        Sort SetOrderBy(Sort sort, IEnumerable<SortOrderBy> orderBy);
    }
}
