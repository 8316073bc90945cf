/*
 * Provides ICacheClient helpers for a user's roles in a project. Each roles entry comes with the
 * date of the privileges it was loaded from and the time the repository was last checked. Roles
 * and dates expire after CacheExpiry. The last-check time is stored with no expiry.
 */
using System;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager.cached
{
    public static class RolesCacheExtension
    {
        /// <summary>
        /// Five minutes.
        /// </summary>
        private static readonly TimeSpan CacheExpiry = new TimeSpan(0, 5, 0);

        private static string GetKey(int userId, int projectId)
        {
            // User 5 in project 9 gives "UserRoles:user5:proj9"; the date and last-check keys add
            // ":date" and ":lastcheck".
            return $"UserRoles:user{userId}:proj{projectId}";
        }

        private static string GetDateKey(int userId, int projectId)
        {
            return $"UserRoles:user{userId}:proj{projectId}:date";
        }

        private static string GetLastCheckKey(int userId, int projectId)
        {
            return $"UserRoles:user{userId}:proj{projectId}:lastcheck";
        }

        internal static string[] GetRoles(this ICacheClient cache, int userId, int projectId)
        {
            return cache.Get<string[]>(GetKey(userId, projectId));
        }

        internal static void SetRoles(this ICacheClient cache, int userId, int projectId, string[] roles)
        {
            cache.Set(GetKey(userId, projectId), roles, CacheExpiry);
        }

        /// <summary>
        /// The roles with test hosts have a key of their own, outside the user's "UserRoles" keys, and expire
        /// as the roles do.
        /// </summary>
        internal static string[] GetRolesWithTestHost(this ICacheClient cache, int userId, int projectId)
        {
            return cache.Get<string[]>(GetRolesWithTestHostKey(userId, projectId));
        }

        internal static void SetRolesWithTestHost(this ICacheClient cache, int userId, int projectId, string[] roles)
        {
            cache.Set(GetRolesWithTestHostKey(userId, projectId), roles, CacheExpiry);
        }

        private static string GetRolesWithTestHostKey(int userId, int projectId)
        {
            // User 5 in project 9 gives "RolesWithTestHost:5:9".
            return "RolesWithTestHost:" + userId + ":" + projectId;
        }

        internal static void SetRolesDate(this ICacheClient cache, int userId, int projectId, DateTime date)
        {
            cache.Set(GetDateKey(userId, projectId), date, CacheExpiry);
        }

        internal static DateTime GetRolesDate(this ICacheClient cache, int userId, int projectId)
        {
            // A missing entry reads as DateTime.MinValue, so any real update date compares as
            // newer.
            var date = cache.Get<DateTime?>(GetDateKey(userId, projectId));

            if (date == null)
            {
                return DateTime.MinValue;
            }
            
            return date.GetValueOrDefault();
        }

        internal static DateTime GetLastCheck(this ICacheClient cache, int userId, int projectId)
        {
            // Returns DateTime.MinValue when no check has been recorded, so the next interval
            // comparison is already past.
            var lastCheck = cache.Get<DateTime?>(GetLastCheckKey(userId, projectId));

            if (lastCheck == null)
            {
                return DateTime.MinValue;
            }

            return lastCheck.GetValueOrDefault();
        }

        internal static void SetLastCheck(this ICacheClient cache, int userId, int projectId)
        {
            // Stored in UTC to match the DateTime.UtcNow comparison in the caller. Unlike the
            // other entries, it is set with no expiry.
            cache.Set(GetLastCheckKey(userId, projectId), DateTime.UtcNow);
        }
    }
}
