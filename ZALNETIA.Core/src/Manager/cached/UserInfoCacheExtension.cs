/*
 * Builds cache keys and thirty-second cache entries for user details, login results, a
 * password-changed marker and API keys. Login results are keyed by a SHA-256 hash of the
 * identifier and password, so the raw password never forms part of a key. User-id logins reuse the
 * email-login key with the id written as text. Every entry that is set here has an absolute expiry
 * of ExpirationInSeconds from the local time of the call.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Security;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager.cached
{
    public static class UserInfoCacheExtension
    {
        /// <summary>
        /// Shared by every entry here, including the password-changed marker, whose lifetime must
        /// cover the login entries.
        /// </summary>
        private const int ExpirationInSeconds = 30;

        private static string GetKey(string email, string password)
        {
            using (var sha = SHA256.Create())
            {
                // The length prefix keeps pairs apart that would otherwise join to the same text.
                // For example, ("a:b", "c") gives "3:a:b:c" while ("a", "b:c") gives "1:a:b:c".
                var bytes = Encoding.UTF8.GetBytes($"{email.Length}:{email}:{password}");
                var hash = sha.ComputeHash(bytes);
                // The hash is written as 64 uppercase hex digits with the dashes removed.
                return $"UserInfoCache:Login:{BitConverter.ToString(hash).Replace("-", string.Empty)}";
            }
        }

        private static string GetKey(int userId, int deptId)
        {
            // The ids are joined with separators, so different user and department pairs produce
            // different keys.
            return $"UserInfoCache:UserDept:{userId}:{deptId}:{userId.GetHashCode()}:{deptId.GetHashCode()}";
        }

        private static string GetKey(int userId)
        {
            // Int32.GetHashCode returns the value itself, so user 42 gives
            // "UserInfoCache:User:4242".
            return $"UserInfoCache:User:{userId}{userId.GetHashCode()}";
        }

        private static string GetKey(string email)
        {
            return $"UserInfoCache:User:{email}{email.GetHashCode()}";
        }

        private static string GetPasswordChangedKey(int userId)
        {
            return $"UserInfoCache:PasswordChanged:{userId}";
        }

        internal static UserInfo GetByEmailAndPassword(this ICacheClient cache, string email, string password)
        {
            return cache.Get<UserInfo>(GetKey(email, password));
        }

        internal static UserInfo GetByUserIdAndPassword(this ICacheClient cache, int userId, string password)
        {
            // The id text takes the place of the email, so the key is hashed exactly as an email
            // login would be.
            return cache.Get<UserInfo>(GetKey(userId.ToString(), password));
        }

        internal static UserInfo GetByUserIdAndDeptId(this ICacheClient cache, int userId, int deptId)
        {
            return cache.Get<UserInfo>(GetKey(userId, deptId));
        }

        internal static void SetByEmailAndPassword(this ICacheClient cache, string email, string password, UserInfo userInfo)
        {
            // Uses local time, giving an absolute expiry thirty seconds after the call.
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetKey(email, password), userInfo, expire);
        }

        internal static void SetByUserIdAndPassword(this ICacheClient cache, int userId, string password, UserInfo userInfo)
        {
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetKey(userId.ToString(), password), userInfo, expire);
        }

        internal static void SetByUserIdAndDeptId(this ICacheClient cache, int userId, int deptId, UserInfo userInfo)
        {
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetKey(userId, deptId), userInfo, expire);
        }

        internal static void SetPasswordChanged(this ICacheClient cache, int userId)
        {
            // Kept as long as a login entry lives, so the logins cached before the change have all
            // expired when the marker goes.
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetPasswordChangedKey(userId), true, expire);
        }

        internal static bool PasswordChanged(this ICacheClient cache, int userId)
        {
            // A missing marker reads as false, which lets cached logins be used.
            return cache.Get<bool>(GetPasswordChangedKey(userId));
        }

        internal static ApiKey GetByGuid(this ICacheClient cache, Guid keyId)
        {
            // API keys are stored under the bare GUID text, with no prefix.
            return cache.Get<ApiKey>(keyId.ToString());
        }

        internal static void SetByGuid(this ICacheClient cache, Guid keyId, ApiKey apiKey)
        {
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(keyId.ToString(), apiKey, expire);
        }

        internal static UserInfo GetByUserId(this ICacheClient cache, int userId)
        {
            return cache.Get<UserInfo>(GetKey(userId));
        }

        internal static void SetByUserId(this ICacheClient cache, int userId, UserInfo userInfo)
        {
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetKey(userId), userInfo, expire);
        }

        internal static UserInfo GetByEmail(this ICacheClient cache, string email)
        {
            return cache.Get<UserInfo>(GetKey(email));
        }

        internal static void SetByEmail(this ICacheClient cache, string email, UserInfo userInfo)
        {
            var expire = DateTime.Now.AddSeconds(ExpirationInSeconds);
            cache.Set(GetKey(email), userInfo, expire);
        }
    }
}
