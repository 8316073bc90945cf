/*
 * Refreshes the current request's user data after a reload request. Post runs its work through the
 * base class's ExecuteRequest. It clears the user's cached role entries and invalidates preference
 * cache entries for four project and department combinations. It then reloads the user info,
 * resets the date and time-zone settings on the request context, and rebuilds and saves the
 * session. The user, project and department ids read from the request context at the start drive
 * every later step.
 */
using System.Linq;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Caching.Specific;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Login.User;
using ServiceStack.CacheAccess;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Every dependency arrives through the constructor, and five of them are passed straight on to
    /// the base class.
    /// </summary>
    public class UserService : SecureRequestServiceBase
    {
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IMembershipManager _membershipManager;
        private readonly IAuthHelper _authHelper;
        private readonly ISecurityProvider _securityProvider;
        private readonly ICacheClient _cacheClient;
        private readonly IDateTimeFormattedHelper _dateTimeFormattedHelper;
        private readonly IPreferencesCache _preferencesCache;

        public UserService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IMembershipManager membershipManager, IAuthHelper authHelper, ISecurityProvider securityProvider, ICacheClient cacheClient, IDateTimeFormattedHelper dateTimeFormattedHelper, IPreferencesCache preferencesCache) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;
            _membershipManager = membershipManager;
            _authHelper = authHelper;
            _securityProvider = securityProvider;
            _cacheClient = cacheClient;
            _dateTimeFormattedHelper = dateTimeFormattedHelper;
            _preferencesCache = preferencesCache;
        }

        public void Post(ReloadUserInfoPostRequest request)
        {
            ExecuteRequest(request, (r) =>
            {
                // The session is read before any cache work and is replaced at the end by the
                // rebuilt one.
                var session = Request.GetSession();

                var userId = _requestContext.UserId;
                var projId = _requestContext.ProjId;
                var deptId = _requestContext.DeptId;

                // The lookup pattern is built from the user id, so user 42 gives
                // "UserRoles:user42". A null cache client or a null key list leaves keys null,
                // which skips removal.
                var keys = _cacheClient?.GetKeys($"UserRoles:user{userId}")?.ToList();
                if ((keys != null) && (keys.Any()))
                {
                    // Reached only when at least one key was found.
                    _cacheClient.RemoveAll(keys);
                }

                //Refresh the preferences cache with the correct Dept, Proj.
                _preferencesCache.Invalidate(userId, projId, deptId);

                //Refresh the preferences cache with the Dept ID and no proj.
                _preferencesCache.Invalidate(userId, 0, deptId);

                //Refresh the preferences cache with the correct Proj ID and no dept.
                _preferencesCache.Invalidate(userId, projId, null);

                //Refresh the preferences cache with no proj and no dept.
                _preferencesCache.Invalidate(userId, 0, null);

                // Fetched after every invalidation above; the session rebuilt below is filled from
                // this object.
                UserInfo userInfo = _membershipManager.GetUserInfo(userId, true);

                //- Dates Format settings.
                _requestContext.UserDateFormat = _dateTimeFormattedHelper.GetDateFormat();
                _requestContext.UserTimeZoneCodeOffset = _dateTimeFormattedHelper.GetTzCodeOffset(null);
                _requestContext.ServerTimeOffset = _dateTimeFormattedHelper.GetDatabaseServerTzOffset();

                // FillAuthSession also receives the department id from the request context.
                // SaveSession persists the result, so the refreshed session is kept beyond this
                // local variable.
                session = _authHelper.FillAuthSession(session, userInfo, _requestContext.DeptId);
                Request.SaveSession(session);
            });
        }
    }
}
