/*
 * Contract for caching a user's preferences keyed by user, project and an optional department;
 * save, read and invalidate all take the same three keys.
 */
using System.Collections.Generic;
using ZALNETIA.Common.Domain;

namespace ZALNETIA.Core.Contracts.Caching.Specific
{
    public interface IPreferencesCache
    {
        void SavePreferences(IEnumerable<Preference> preferences, int userId, int projectId, int? deptId);

        IEnumerable<Preference> GetPreferences(int userId, int projectId, int? deptId);

        void Invalidate(int userId, int projectId, int? deptId);
    }
}
