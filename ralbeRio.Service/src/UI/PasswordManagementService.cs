/*
 * Lets a caller read and partly update the password and login-lockout policy of a department. Both
 * handlers pass their work as a lambda to the inherited ExecuteRequest. Each preference call is
 * keyed on the department id taken from the request context, so only the caller's current
 * department is read or written.
 */
using ralbeRio.Service.Entity.UI.PasswordManagement;
using ralbeRio.Service.Contracts;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Manager;

namespace ralbeRio.Service.UI
{
    /// <summary>
    /// Get and Post mirror each other: the seven response fields map one-to-one onto the seven
    /// nullable post fields and their preference getters and setters.
    /// </summary>
    public class PasswordManagementService : SecureRequestServiceBase
    {
        private readonly IPreferenceManager _preferenceManager;
        /// <summary>
        /// The handlers read DeptId from this field inside the lambda, so it reflects the request
        /// being served.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        public PasswordManagementService(ISecurityByRequestProvider securityByRequestProvider, ILorbevelRequestContext requestContext, INotificationSendContext notificationSendContext, IQacServiceCache qacServiceCache, ICachingContext cachingContext, IPreferenceManager preferenceManager)
            : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _preferenceManager = preferenceManager;
            _requestContext = requestContext;
        }

        /// <summary>
        /// Builds the policy from seven separate preference reads and returns the values exactly as
        /// the manager gives them, with no range checks here.
        /// </summary>
        public PasswordManagementResponse Get(PasswordManagementGetRequest request)
        {
            return ExecuteRequest(request, r =>
            {
                int deptId = _requestContext.DeptId;

                bool advancedPassword = _preferenceManager.IsAdvancedSecurityEnabled(deptId);
                bool alphanumeric = _preferenceManager.IsRequiredAlphaNumericPassword(deptId);
                int expirationDays = _preferenceManager.GetDaysPasswordExpires(deptId);
                int minimumLength = _preferenceManager.GetPasswordMinLength(deptId);
                int reusePolicy = _preferenceManager.GetNumPasswordsToMaintain(deptId);
                int failedLoginAttempts = _preferenceManager.GetLogonAttemptsAllowed(deptId);
                int minutesToLock = _preferenceManager.GetLogonMinutesToBlock(deptId);

                return new PasswordManagementResponse
                {
                    AdvancedPassword = advancedPassword,
                    Alphanumeric = alphanumeric,
                    ExpirationDays = expirationDays,
                    MinimumLength = minimumLength,
                    ReusePolicy = reusePolicy,
                    FailedLoginAttempts = failedLoginAttempts,
                    MinutesToLock = minutesToLock
                };
            });
        }

        /// <summary>
        /// Partial update: a field left null keeps its stored setting, so a request carrying only
        /// MinimumLength = 8 runs just SavePasswordMinLength(deptId, 8).
        /// </summary>
        public void Post(PasswordManagementPostRequest request)
        {
            ExecuteRequest(request, r =>
            {
                int deptId = _requestContext.DeptId;

                // HasValue tells "not sent" apart from false: sending AdvancedPassword = false
                // stores false, while leaving it out skips the save.
                if (r.AdvancedPassword.HasValue)
                {
                    _preferenceManager.SaveIsAdvancedSecurityEnabled(deptId, r.AdvancedPassword.Value);
                }

                if (r.Alphanumeric.HasValue)
                {
                    _preferenceManager.SaveIsRequiredAlphaNumericPassword(deptId, r.Alphanumeric.Value);
                }

                // Numbers pass through unchecked here, so zero or negative values reach the
                // preference manager as given.
                if (r.ExpirationDays.HasValue)
                {
                    _preferenceManager.SaveDaysPasswordExpires(deptId, r.ExpirationDays.Value);
                }

                if (r.MinimumLength.HasValue)
                {
                    _preferenceManager.SavePasswordMinLength(deptId, r.MinimumLength.Value);
                }

                if (r.ReusePolicy.HasValue)
                {
                    _preferenceManager.SaveNumPasswordsToMaintain(deptId, r.ReusePolicy.Value);
                }

                if (r.FailedLoginAttempts.HasValue)
                {
                    _preferenceManager.SaveLogonAttemptsAllowed(deptId, r.FailedLoginAttempts.Value);
                }

                if (r.MinutesToLock.HasValue)
                {
                    _preferenceManager.SaveLogonMinutesToBlock(deptId, r.MinutesToLock.Value);
                }
            });
        }
    }
}
