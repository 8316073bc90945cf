/*
 * Adds to the DeptApp repository a lookup by department id and a call mapping a set of department
 * ids to an int sequence.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDeptAppRepository : IDataRepository<DeptApp, int>
    {
        DeptApp GetByDeptId(int deptId);

        IEnumerable<int> GetActiveDepts(IEnumerable<int> deptIds);
    }
}
