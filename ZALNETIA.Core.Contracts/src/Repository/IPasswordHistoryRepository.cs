/*
 * Combines the PasswordHistory repository with predicate-based Remove. It adds per-user calls to
 * add a password, trim history to a count, and check whether a password is in history.
 */
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Repository
{
    public interface IPasswordHistoryRepository : IDataRepository<PasswordHistory, int>, IRemoveExpressionRepository<PasswordHistory, int>
    {
        void SpAddPasswordHistory(int userId, int updateUserId, string password);

        void SpTrimPasswordHistory(int userId, int numberOfPasswords);

        bool IsPasswordInHistory(int userId, string password);
    }
}
