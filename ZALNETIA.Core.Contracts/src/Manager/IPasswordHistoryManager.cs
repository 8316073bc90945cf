/*
 * Extends the generic manager contract for PasswordHistory with per-user operations that remove,
 * add, trim to a count and check a password against stored history.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface IPasswordHistoryManager : IManagerContract<PasswordHistory, int>
    {
        void RemovePasswordHistoryForUser(Person user);
        void SpAddPasswordHistory(int userId, int updateUserId, string password);
        void SpTrimPasswordHistory(int userId, int numberOfPasswords);
        bool IsPasswordInHistory(int userId, string password);
    }
}
