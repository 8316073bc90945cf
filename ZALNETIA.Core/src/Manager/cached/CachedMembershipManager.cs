/*
 * Wraps an IMembershipManager and answers logins, user lookups and role queries from an
 * ICacheClient before asking the wrapped manager. Failed logins are stored as the Unauthorized
 * sentinel, so repeated bad attempts with the same details are answered from the cache until the
 * entry expires. SetNewPassword sets a marker that makes cached email and user-id logins for that
 * user be verified again. Roles are cached per user and project. They are reloaded when the
 * privileges repository reports a newer update date, which is checked at most once per configured
 * interval. Key formats and lifetimes come from the UserInfo and Roles cache extensions.
 */
using System;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using ServiceStack.CacheAccess;

namespace ZALNETIA.Core.Manager.cached
{
    public class CachedMembershipManager : IMembershipManager
    {
        /// <summary>
        /// Sentinel cached for failed logins; lookups recognise it by its DeptId of -1 and turn it
        /// into null or an invalid-credentials error.
        /// </summary>
        private static readonly UserInfo Unauthorized = new UserInfo(0, "", new ProjectShortInfo[0], false, -1, null, "user", null, null, null, null);

        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IMembershipManager _manager;
        private readonly ICacheClient _cache;

        public CachedMembershipManager(IMembershipManager manager, ICacheClient cache, IPersonPrivsRepository personPrivsRepository,
                                        IGlobalSettingsProvider globalSettingsProvider)
        {
            _personPrivsRepository = personPrivsRepository;
            _globalSettingsProvider = globalSettingsProvider;
            _manager = manager.CheckNullDependency();
            _cache = cache.CheckNullDependency();
        }

        /// <summary>
        /// Order of checks: blank input returns null, then a cached result unless skipCache is set
        /// or the password-changed marker is present, then the wrapped manager. Failures end as a
        /// UserLoginException.
        /// </summary>
        public UserInfo AuthenticateWithEmailAndPassword(string email, string password, int? deptId = null, bool skipExpirationCheck = false, bool skipCache = false)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
                {
                    return null;
                }

                // skipCache only bypasses the read; the fresh result below is still stored unless
                // the expiration check is skipped.
                var userInfo = skipCache ? null : _cache.GetByEmailAndPassword(email, password);

                // A login cached before the user's password changed is checked again.
                if (userInfo != null && !_cache.PasswordChanged(userInfo.UserId))
                {
                    // A cached sentinel means a recent failed attempt with these details. It
                    // raises the same error as a fresh failure without calling the wrapped
                    // manager.
                    if (userInfo.DeptId == Unauthorized.DeptId)
                    {
                        throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.");
                    }

                    return userInfo;
                }

                userInfo = _manager.AuthenticateWithEmailAndPassword(email, password, deptId, skipExpirationCheck, skipCache: false);

                // A result obtained with the expiration check skipped is not stored, so later
                // calls that do check expiry never get it from the cache.
                if (!skipExpirationCheck)
                {
                    _cache.SetByEmailAndPassword(email, password, userInfo ?? Unauthorized);
                }

                if (userInfo == null)
                {
                    throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.");
                }

                return userInfo;
            }
            catch (AccessDeniedException e)
            {
                // Matched by exact message text. An expired password is not cached as a failure,
                // so the next attempt reaches the wrapped manager again, while other access
                // denials are cached as the sentinel.
                if (e.Message != "[PasswordExpired]Your password has expired. Please change it.")
                {
                    _cache.SetByEmailAndPassword(email, password, Unauthorized);
                }

                throw new UserLoginException(e.Message, e);
            }
            catch (NotFoundException e)
            {
                _cache.SetByEmailAndPassword(email, password, Unauthorized);
                throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.", e);
            }
            catch (UserLoginException)
            {
                // Rethrown unchanged so the errors raised above are not wrapped again by the
                // general handler below.
                throw;
            }
            catch (Exception e)
            {
                // Unexpected errors change nothing in the cache and are reported only as a generic
                // login failure.
                throw new UserLoginException("Login failed.", e);
            }
        }

        /// <summary>
        /// Follows the same cache flow as the email login, but a sentinel or null result returns
        /// null instead of throwing. Its cache key treats the user id text as the email, e.g. user
        /// 42 is keyed like email "42".
        /// </summary>
        public UserInfo AuthenticateWithUserIdAndPassword(int userId, string password)
        {
            try
            {
                if (userId <= 0 || string.IsNullOrWhiteSpace(password))
                {
                    return null;
                }

                var userInfo = _cache.GetByUserIdAndPassword(userId, password);

                if (userInfo != null && !_cache.PasswordChanged(userInfo.UserId))
                {
                    return userInfo.DeptId == Unauthorized.DeptId ? null : userInfo;
                }

                userInfo = _manager.AuthenticateWithUserIdAndPassword(userId, password);

                _cache.SetByUserIdAndPassword(userId, password, userInfo ?? Unauthorized);

                return userInfo;
            }
            catch (AccessDeniedException e)
            {
                if (e.Message != "[PasswordExpired]Your password has expired. Please change it.")
                {
                    _cache.SetByUserIdAndPassword(userId, password, Unauthorized);
                }

                throw new UserLoginException(e.Message, e);
            }
            catch (NotFoundException e)
            {
                _cache.SetByUserIdAndPassword(userId, password, Unauthorized);
                throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.", e);
            }
            catch (UserLoginException)
            {
                throw;
            }
            catch (Exception e)
            {
                throw new UserLoginException("Login failed.", e);
            }
        }

        /// <summary>
        /// Caches under the host id text in the email-login key space and does not consult the
        /// password-changed marker. Exceptions other than NotFoundException and
        /// AccessDeniedException propagate unwrapped.
        /// </summary>
        public UserInfo AuthenticateByHostDetails(int hostId, string password)
        {
            try
            {
                if (hostId <= 0 || string.IsNullOrWhiteSpace(password))
                {
                    return null;
                }

                var userInfo = _cache.GetByEmailAndPassword(hostId.ToString(), password);

                if (userInfo != null)
                {
                    return userInfo.DeptId == Unauthorized.DeptId ? null : userInfo;
                }
                
                userInfo = _manager.AuthenticateByHostDetails(hostId, password);

                _cache.SetByEmailAndPassword(hostId.ToString(), password, userInfo ?? Unauthorized);
                
                return userInfo;
            }
            catch (NotFoundException e)
            {
                _cache.SetByEmailAndPassword(hostId.ToString(), password, Unauthorized);
                throw new UserLoginException("Login failed.", e);
            }
            catch (AccessDeniedException e)
            {
                _cache.SetByEmailAndPassword(hostId.ToString(), password, Unauthorized);
                throw new UserLoginException("Login failed.", e);
            }
        }

        /// <summary>
        /// Only deptId is checked for zero; any userId is looked up. The UserLoginException thrown
        /// from the NotFoundException handler escapes, because the sibling catch below does not see
        /// it. Every other error returns null and leaves the cache unchanged.
        /// </summary>
        public UserInfo AuthenticateByUserIdAndDeptId(int userId, int deptId)
        {
            try
            {
                if (deptId == 0)
                {
                    return null;
                }

                var userInfo = _cache.GetByUserIdAndDeptId(userId, deptId);

                if (userInfo != null)
                {
                    return userInfo.DeptId == Unauthorized.DeptId ? null : userInfo;
                }

                userInfo = _manager.AuthenticateByUserIdAndDeptId(userId, deptId);

                _cache.SetByUserIdAndDeptId(userId, deptId, userInfo ?? Unauthorized);

                return userInfo;
            }
            catch (NotFoundException e)
            {
                _cache.SetByUserIdAndDeptId(userId, deptId, Unauthorized);
                throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.", e);
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Zero ids get read-only project access without any lookup.
        /// </summary>
        public string[] GetRoles(int userId, int projectId)
        {
            try
            {
                if (userId == 0 || projectId == 0)
                {
                    return new[] { "projects-read" };
                }

                // GetLastCheck returns DateTime.MinValue when nothing is stored, so the first call
                // always checks the repository. For example, with an interval of 60 seconds and a
                // last check at 10:00:00 UTC, the repository is not asked again before 10:01:00.
                var lastCheck = _cache.GetLastCheck(userId, projectId) + TimeSpan.FromSeconds(_globalSettingsProvider.PersonPrivsCheckInterval);

                if (DateTime.UtcNow > lastCheck)
                {
                    // A missing date reads as DateTime.MinValue, so any date from the repository
                    // counts as newer and forces a reload.
                    var cachedDate = _cache.GetRolesDate(userId, projectId);

                    var latestPrivsDate = _personPrivsRepository.SpGetLastPersonPrivsUpdates(userId, projectId);

                    // The check time is recorded before the comparison, so even when nothing has
                    // changed the repository is not queried again within the interval.
                    _cache.SetLastCheck(userId, projectId);

                    if (latestPrivsDate > cachedDate)
                    {
                        // The date already fetched is passed on so LoadRoles does not query the
                        // repository a second time.
                        return LoadRoles(userId, projectId, latestPrivsDate);
                    }
                }

                // Roles expire after five minutes on their own, and a miss reloads them together
                // with a fresh date.
                var roles = _cache.GetRoles(userId, projectId);

                if (roles == null)
                {
                    roles = LoadRoles(userId, projectId);
                }

                return roles;
            }
            catch (Exception)
            {
                // Any failure, in the cache, the repository or the wrapped manager, yields no
                // roles rather than an error.
                return new string[0];
            }
        }

        /// <summary>
        /// When called without a date, it fetches one and records the check time itself. Roles and
        /// date are stored together, so a later comparison in GetRoles is against the date these
        /// roles were loaded at.
        /// </summary>
        private string[] LoadRoles(int userId, int projectId, DateTime? latestPrivsDate = null)
        {
            var roles = _manager.GetRoles(userId, projectId);

            if (latestPrivsDate == null)
            {
                latestPrivsDate = _personPrivsRepository.SpGetLastPersonPrivsUpdates(userId, projectId);

                _cache.SetLastCheck(userId, projectId);
            }

            _cache.SetRoles(userId, projectId, roles);
            _cache.SetRolesDate(userId, projectId, latestPrivsDate.Value);

            return roles;
        }

        /// <summary>
        /// Unlike GetRoles there is no privileges-date check, so changes show only after the cached
        /// entry expires. Failures return null rather than an empty array.
        /// </summary>
        public string[] GetRolesWithTestHost(int userId, int projectId)
        {
            try
            {
                if (userId == 0 || projectId == 0)
                {
                    return new [] { "projects-read" };
                }

                // Uses its own cache key, separate from GetRoles, and expires as the roles do.
                var rolesWithTestHost = _cache.GetRolesWithTestHost(userId, projectId);

                if (rolesWithTestHost != null)
                {
                    return rolesWithTestHost;
                }

                rolesWithTestHost = _manager.GetRolesWithTestHost(userId, projectId);

                _cache.SetRolesWithTestHost(userId, projectId, rolesWithTestHost);

                return rolesWithTestHost;
            }
            catch (Exception)
            {
                return null;
            }
        }

        public void UpdateLastUserActivity(int userId, int deptId, string sessionId)
        {
            _manager.UpdateLastUserActivity(userId, deptId, sessionId);
        }

        /// <summary>
        /// Null results are not cached, so an unknown user id reaches the wrapped manager on every
        /// call.
        /// </summary>
        public UserInfo GetUserInfo(int userId, bool skipCache = false)
        {
            try
            {
                if (userId <= 0)
                {
                    return null;
                }

                var userInfo = skipCache ? null : _cache.GetByUserId(userId);

                if (userInfo != null)
                {
                    return userInfo;
                }

                userInfo = _manager.GetUserInfo(userId);

                if (userInfo != null)
                {
                    _cache.SetByUserId(userId, userInfo);
                }

                return userInfo;
            }
            catch (NotFoundException e)
            {
                throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.", e);
            }
            catch (AccessDeniedException e)
            {
                throw new UserLoginException(e.Message, e);
            }
        }

        /// <summary>
        /// The key uses the email text as given, so differently cased spellings are cached
        /// separately.
        /// </summary>
        public UserInfo GetUserInfoByEmail(string email)
        {
            try
            {
                if (string.IsNullOrWhiteSpace(email))
                {
                    return null;
                }

                var userInfo = _cache.GetByEmail(email);

                if (userInfo != null)
                {
                    return userInfo;
                }

                userInfo = _manager.GetUserInfoByEmail(email);

                if (userInfo != null)
                {
                    _cache.SetByEmail(email, userInfo);
                }

                return userInfo;
            }
            catch (NotFoundException e)
            {
                throw new UserLoginException("[InvalidCredentials]An invalid password or email address was specified.", e);
            }
            catch (AccessDeniedException e)
            {
                throw new UserLoginException(e.Message, e);
            }
        }

        /// <summary>
        /// Allowed projects are not cached; each call reaches the wrapped manager.
        /// </summary>
        public System.Collections.Generic.IEnumerable<ProjectShortInfo> GetAllowedProjects(int userId, int? deptId = null)
        {
            return _manager.GetAllowedProjects(userId, deptId);
        }

        /// <summary>
        /// The marker is set only after the wrapped manager succeeds. For its thirty-second life,
        /// email and user-id logins for this user bypass their cached results.
        /// </summary>
        public void SetNewPassword(int userId, string newPassword)
        {
            _manager.SetNewPassword(userId, newPassword);
            _cache.SetPasswordChanged(userId);
        }

        public bool PasswordChangeRequired(int userId)
        {
            return _manager.PasswordChangeRequired(userId);
        }

        public int DaysSinceLastPasswordChange(int userId)
        {
            return _manager.DaysSinceLastPasswordChange(userId);
        }

        public bool PasswordExpired(int userId, int deptId)
        {
            return _manager.PasswordExpired(userId, deptId);
        }

        public void TrimPasswordHistory(int userId, int numberOfPasswords)
        {
            _manager.TrimPasswordHistory(userId, numberOfPasswords);
        }

        public bool IsPasswordInHistory(int userId, string password)
        {
            return _manager.IsPasswordInHistory(userId, password);
        }

        /// <summary>
        /// Disposes only the cache client, not the wrapped manager.
        /// </summary>
        public void Dispose()
        {
            _cache?.Dispose();
        }
    }
}
