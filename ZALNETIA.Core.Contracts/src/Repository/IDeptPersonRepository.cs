/*
 * Adds to the DeptPerson repository two removals keyed by user and department ids, one of which
 * also takes an updateUserId.
 */
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IDeptPersonRepository : IDataRepository<DeptPerson, int>
    {
        void DeletePersonDept(int userId, int deptId);

        void SpSoftDeletePerson(int userId, int deptId, int updateUserId);
    }
}
