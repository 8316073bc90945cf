/*
 * Adds a per-user alert update by app code, user, dept and updating user.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IAlertRepository : IDataRepository<Alert, int>
    {
        void UpdateUserAlerts(string appCode, int userId, int deptId, int updateUserId);
    }
}
