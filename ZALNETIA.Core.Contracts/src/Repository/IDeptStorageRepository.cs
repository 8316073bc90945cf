/*
 * Adds a lookup that returns one DeptStorage for a department id.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDeptStorageRepository : IDataRepository<DeptStorage, int>
    {
        DeptStorage GetStorageByDeptId(int deptId);
    }
}
