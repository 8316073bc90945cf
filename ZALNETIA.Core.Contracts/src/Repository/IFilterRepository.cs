/*
 * Adds a Filter query scoped by an entity code string together with project, department and user
 * ids.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IFilterRepository : IDataRepository<Filter, int>
    {
        IEnumerable<Filter> GetFilters(string entityCode, int projId, int deptId, int userId);
    }
}
