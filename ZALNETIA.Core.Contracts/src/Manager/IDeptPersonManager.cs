using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    /// <summary>
    /// Manages the links between persons and organizations.
    /// </summary>
    public interface IDeptPersonManager : IManagerContract<DeptPerson, int>
    {
        /// <summary>
        /// Remove person from dept with clean up all data
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="deptId"></param>
        /// <param name="updateUserId"></param>
        void HardDeletePerson(int userId, int deptId, int updateUserId);

        /// <summary>
        /// Unlike HardDeletePerson, this does not state that the person's data is cleaned up.
        /// </summary>
        void SoftDeletePerson(int userId, int deptId, int updateUserId);

        /// <summary>
        /// Checks if person have Role DeptAdmin
        /// </summary>
        /// <param name="userId"></param>
        /// <param name="deptId"></param>
        /// <returns></returns>

        bool IsDeptAdmin(int userId, int deptId);

        /// <summary>
        /// Grants the admin role when isAdmin is true and revokes it when false.
        /// </summary>
        void SetDeptAdmin(int userId, int deptId, bool isAdmin);
    }
}
