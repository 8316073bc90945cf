/*
 * Serves the steps around signing in: login page configuration and status, the departments a user
 * may enter, switching into a department, checking for an open login, password reset and change,
 * and listing signed-in users. Config and status responses are built inside short-lived caches.
 * Both use the same rule to pick a department id from enterprise mode or the request domain, then
 * ask IsSsoEnabled for an SSO link. Department selection comes after authentication:
 * Post(LoginSetDeptPostRequest) writes the chosen department into the saved auth session and the
 * person-login rows that CheckLogin and the signed-in users list read later. Password reset takes
 * two requests: the first emails a recovery ticket, and the second validates, uses and removes it,
 * with both reset and change going through SetNewPassword for the department's rules.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ralbeRio.Service.Contracts;
using ralbeRio.Service.Entity.Login.Config;
using ralbeRio.Service.Entity.Login.Depts;
using ZALNETIA.Core.Contracts.Manager;
using ralbeRio.Service.Entity.Login.SignedInUsers;
using System.Linq.Expressions;
using ZALNETIA.Common.Auth;
using ZALNETIA.Core.Contracts;
using ralbeRio.Service.Entity.Login.Status;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Security;
using ralbeRio.Service.Entity.Common;
using ralbeRio.Service.Entity.Login.ChangePassword;
using ralbeRio.Service.Entity.Login.CheckLogin;
using ralbeRio.Service.Entity.Login.ResetPassword;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ServiceStack.ServiceInterface;
using ZALNETIA.Core.Contracts.Caching;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.Email;
using ServiceStack.Common;
using ServiceStack.ServiceHost;

namespace ralbeRio.Service.Login
{
    /// <summary>
    /// Each public Get or Post overload handles one request type. Most run their body through
    /// ExecuteRequest from the base class, while the config, status and password methods run their
    /// logic directly.
    /// </summary>
    public class LoginService : SecureRequestServiceBase
    {
        /// <summary>
        /// Kept here as well as in the base class so the department and login methods can read the
        /// current user id, department, date format and time offsets.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;

        private readonly IBulletinManager _bulletinManager;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IAppSettingManager _appSettingManager;
        private readonly IMembershipManager _membershipManager;
        private readonly IDeptManager _deptManager;
        private readonly IPersonLoginManager _personLoginManager;
        private readonly IDtoMapper _mapper;
        private readonly ISsoSettingsManager _ssoSettingsManager;
        private readonly IPersonManager _personManager;
        private readonly IRecoveryTicketManager _recoveryTicketManager;
        private readonly IEmailManager _emailManager;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly IValidationManager _validationsManager;
        private readonly IConfigProvider _configProvider;
        private readonly IAuthHelper _authHelper;
        private readonly IDbLogManager _dbLogManager;

        /// <summary>
        /// All collaborators arrive by injection; the first five are passed on to
        /// SecureRequestServiceBase, and the request context is also stored on this class.
        /// </summary>
        public LoginService(
            ISecurityByRequestProvider securityByRequestProvider,
            ILorbevelRequestContext requestContext,
            INotificationSendContext notificationSendContext,
            IQacServiceCache qacServiceCache,
            ICachingContext cachingContext,
            IBulletinManager bulletinManager,
            IPreferenceManager preferenceManager,
            IAppSettingManager appSettingManager,
            IMembershipManager membershipManager,
            IDeptManager deptManager,
            IPersonLoginManager personLoginManager,
            IDtoMapper mapper,
            ISsoSettingsManager ssoSettingsManager,
            IPersonManager personManager,
            IRecoveryTicketManager recoveryTicketManager,
            IEmailManager emailManager,
            IGlobalSettingsProvider globalSettingsProvider,
            IValidationManager validationsManager,
            IConfigProvider configProvider,
            IAuthHelper authHelper,
            IDbLogManager dbLogManager) : base(securityByRequestProvider, requestContext, notificationSendContext, qacServiceCache, cachingContext)
        {
            _requestContext = requestContext;

            _bulletinManager = bulletinManager;
            _preferenceManager = preferenceManager;
            _appSettingManager = appSettingManager;
            _membershipManager = membershipManager;
            _deptManager = deptManager;
            _personLoginManager = personLoginManager;
            _mapper = mapper;
            _ssoSettingsManager = ssoSettingsManager;
            _personManager = personManager;
            _recoveryTicketManager = recoveryTicketManager;
            _emailManager = emailManager;
            _globalSettingsProvider = globalSettingsProvider;
            _validationsManager = validationsManager;
            _configProvider = configProvider;
            _authHelper = authHelper;
            _dbLogManager = dbLogManager;
        }

        #region Config

        public object Post(LoginConfigPostRequest request)
        {
            // A given domain is appended after a dot so each domain gets its own cached
            // configuration: domain acme yields LoginConfig.acme, and a blank domain yields
            // LoginConfig.
            var cacheKey = string.Format("LoginConfig{0}",
                string.IsNullOrWhiteSpace(request.Domain) ? string.Empty : string.Format(".{0}", request.Domain));

            // The factory below builds the response when no cached entry exists. A built result is
            // kept for five minutes, so bulletin or license changes can take that long to show.
            return RequestContext.ToOptimizedResultUsingCache(Cache, UrnId.Create<LoginConfigPostRequest>(cacheKey), TimeSpan.FromMinutes(5), () =>
            {
                if (_globalSettingsProvider.IsEnterprise)
                {
                    // In enterprise mode a validation record of type POC_eval must exist, and its
                    // Description is read as an expiry date.
                    var pocValidation = _validationsManager.GetCollection(x => x.ValidationType == "POC_eval").FirstOrDefault();

                    DateTime expiration;
                    // Treated as expired when there is no record, or when Description parses as a
                    // date no later than now; a Description that does not parse as a date lets the
                    // request through.
                    if (pocValidation == null || DateTime.TryParse(pocValidation.Description, out expiration) && expiration <= DateTime.Now)
                    {
                        throw new Exception(ZALNETIA.Common.Constants.ErrorMessages.Common.EnterpriseLicenseExpired);
                    }
                }

                var bulletin = _bulletinManager.GetCurrentBulletin();

                // SSO settings are looked up by domain only when one is given, and the result is
                // reused further down instead of being fetched again.
                var ssoSettings = !string.IsNullOrWhiteSpace(request.Domain) ? _ssoSettingsManager.GetCompanySettings(request.Domain) : null;
                // Enterprise mode always uses the primary department. Otherwise a blank domain
                // gives 0, and a domain gives the department from its SSO settings, or 0 when the
                // domain has none.
                var deptId = _globalSettingsProvider.IsEnterprise ? _globalSettingsProvider.PrimaryDeptId : string.IsNullOrWhiteSpace(request.Domain) ? 0 : ssoSettings?.DeptId ?? 0;

                // Zero means no department is known, so the license checks and the SSO lookup are
                // skipped and the response carries DeptId 0.
                if (deptId > 0)
                {
                    var dept = _deptManager.Get(deptId);
                    dept = _deptManager.LoadDeptApp(dept);

                    if (dept.DeptApp == null)
                    {
                        throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", "DeptApp", deptId));
                    }

                    // Any end date on the subscription is treated as expired, whatever its value.
                    if (dept.DeptApp?.DateSubEnd != null)
                    {
                        throw new Exception(ZALNETIA.Common.Constants.ErrorMessages.Common.EnterpriseLicenseExpired);
                    }

                    // Trial departments are marked by the text Trial in CCNbr, compared without
                    // regard to case, and only they are checked against CCExpireDate.
                    if (string.Equals(dept.DeptApp?.CCNbr, "Trial", StringComparison.CurrentCultureIgnoreCase))
                    {
                        if (dept.DeptApp?.CCExpireDate != null && dept.DeptApp?.CCExpireDate < DateTime.Now)
                        {
                            throw new Exception(ErrorMessages.Common.TrialExpired);
                        }
                    }
                }

                // ShowLinks comes from GetConfigShowLinks, which does its own SSO lookup;
                // ShowRememberMe is an app-wide setting and does not depend on the department.
                var result = new LoginConfigResponse
                {
                    Bulletin = bulletin == null
                        ? null
                        : new LoginConfigBulletinResponse
                        {
                            Date = bulletin.DateUpdated,
                            Text = bulletin.Description
                        },
                    ShowLinks = GetConfigShowLinks(request.Domain),
                    ShowRememberMe = _appSettingManager.GetShowLoginSavePassword(),
                    DeptId = deptId
                };

                if (deptId > 0)
                {
                    // In enterprise mode the domain lookup may not have run, so settings are
                    // fetched by department id when none are at hand yet.
                    ssoSettings = ssoSettings ?? _ssoSettingsManager.GetByDeptId(deptId);
                    // When no department was resolved, SsoEnabled and SsoLink keep their default
                    // values.
                    result.SsoEnabled = IsSsoEnabled(ssoSettings, out string ssoLinkUrl);
                    result.SsoLink = ssoLinkUrl;
                }

                return result;
            });
        }

            public object Get(LoginStatusGetRequest request)
        {
            // The session is read before caching because its id is part of the cache key.
            var authSession = Request.GetSession();

            // Keying by session id keeps one user's SignedIn flag from being served to another;
            // the one-second lifetime only absorbs bursts of repeated calls.
            var cacheKey = string.Format("LoginStatus{0}.{1}",
                string.IsNullOrWhiteSpace(request.Domain) ? string.Empty : string.Format(".{0}", request.Domain), authSession.Id);

            return RequestContext.ToOptimizedResultUsingCache(Cache, UrnId.Create<LoginStatusGetRequest>(cacheKey), TimeSpan.FromSeconds(1), () =>
            {
                var result = new LoginStatusResponse
                {
                    SignedIn = authSession.IsAuthenticated
                };

                // Uses the same department rule as the config request, so both responses agree on
                // whether SSO is offered.
                var ssoSettings = !string.IsNullOrWhiteSpace(request.Domain) ? _ssoSettingsManager.GetCompanySettings(request.Domain) : null;
                var deptId = _globalSettingsProvider.IsEnterprise ? _globalSettingsProvider.PrimaryDeptId : string.IsNullOrWhiteSpace(request.Domain) ? 0 : ssoSettings?.DeptId ?? 0;

                if (deptId > 0)
                {
                    ssoSettings = ssoSettings ?? _ssoSettingsManager.GetByDeptId(deptId);
                    result.SsoEnabled = IsSsoEnabled(ssoSettings, out string ssoLinkUrl);
                    result.SsoLink = ssoLinkUrl;
                }

                return result;
            });
        }

        /// <summary>
        /// Examines the given ssoSettings and returns true if SSO is enabled and a URL exists for SSO.
        /// </summary>
        private bool IsSsoEnabled(SsoSetting ssoSettings, out string ssoLoginUrl)
        {
            // Both the enabled flag and a non-blank SingleSignOnUrl are required; null settings
            // fall through to false.
            if (ssoSettings?.IsEnabled == true && !string.IsNullOrWhiteSpace(ssoSettings.SingleSignOnUrl))
            {
                // The link returned is the SSOLoginURL configured for this app code, or /sso/ when
                // that key is absent. It is not the provider's SingleSignOnUrl.
                if (!_configProvider.TryGetValue(_globalSettingsProvider.AppCode, "SSOLoginURL", out ssoLoginUrl))
                {
                    ssoLoginUrl = "/sso/";
                }

                // A key that is present but blank turns SSO off in the response.
                if (!string.IsNullOrWhiteSpace(ssoLoginUrl))
                {
                    return true;
                }
            }

            // The out value is cleared so callers never receive a link along with false.
            ssoLoginUrl = null;
            return false;
        }

        /// <summary>
        /// Decides whether the login page shows its extra links. They are hidden whenever the
        /// department, resolved from enterprise mode or from the domain, has SSO enabled.
        /// </summary>
        private bool GetConfigShowLinks(string domain)
        {
            if (_globalSettingsProvider.IsEnterprise)
            {
                var ssoSettings = _ssoSettingsManager.GetByDeptId(_globalSettingsProvider.PrimaryDeptId);

                // Enterprise mode ignores the domain and looks only at the primary department.
                return ssoSettings?.IsEnabled == true ? false : true;
            }

            if (string.IsNullOrWhiteSpace(domain))
            {
                return true;
            }

            var settings = _ssoSettingsManager.GetCompanySettings(domain);

            // An unknown domain with no settings counts as SSO disabled, so the links are shown.
            return !(settings?.IsEnabled ?? false);
        }

        #endregion

        #region Depts

        /// <summary>
        /// Passing the id narrows the allowed projects to that one department. The result is the
        /// single entry, or null when the user has no allowed project there or SSO rules hide it.
        /// </summary>
        public LoginDeptResponseSingle Get(LoginAvailableDeptsGetByIdRequest request)
        {
            return ExecuteRequest(request,
                r => GetDepartments(r.DeptId).FirstOrDefault());
        }

        public LoginAvailableDeptsResponse Get(LoginAvailableDeptsGetRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    // Count, Limit and Total all equal the list size because no paging is applied.
                    var depts = GetDepartments();

                    return new LoginAvailableDeptsResponse
                    {
                        Metadata = new CollectionResponseMetadata
                        {
                            ResultSet = new ResultSetMetadata
                            {
                                Count = depts.Count,
                                Limit = depts.Count,
                                Total = depts.Count
                            }
                        },
                        Results = depts
                    };
                });
        }

        /// <summary>
        /// Builds one entry per department in which the user has an allowed project. Departments,
        /// department apps, last logins and SSO settings are each fetched in bulk, then matched to
        /// each department in memory.
        /// </summary>
        private List<LoginDeptResponseSingle> GetDepartments(int? deptId = null)
        {
            var userId = _requestContext.UserId;
            var projects = _membershipManager.GetAllowedProjects(_requestContext.UserId, deptId).ToList();
            // Departments come only from allowed projects, so a department with no allowed project
            // never appears.
            var deptsIds = projects.Select(x => x.DeptId).Distinct().ToArray();

            var depts = _deptManager.GetCollection(x => deptsIds.Contains(x.Id)).ToList();
            // DeptApps may be null; the null-conditional lookup below then leaves IsTrial at its
            // default.
            var deptApps = _deptManager.GetDeptApps(deptsIds)?.ToList();
            var lastLogins = _personLoginManager.GetPersonLastLoginByDepts(userId);
            var ssoSettings = _ssoSettingsManager.GetCollection(x => deptsIds.Contains(x.DeptId)).ToList();

            var lastProjects = _preferenceManager.GetLastProjectsIds(userId);
            var uiLastProjects = _preferenceManager.GetUiLastProjectsIds(userId);

            // The session is read without creating one. Its SsoDeptId drives the SSO filter, and
            // its IsDepartmentSelected drives the Selected flag.
            var session = (QacAuthSession)Request.GetSession(false);

            var dtos = new List<LoginDeptResponseSingle>();

            foreach (var dept in depts)
            {
                var ssoSetting = ssoSettings.FirstOrDefault(x => x.DeptId == dept.Id);

                // A department with SSO enabled and internal logon disallowed is hidden, unless it
                // is the department this session entered through SSO.
                if (session.SsoDeptId != dept.Id && ssoSetting != null &&
                    ssoSetting.IsEnabled && !ssoSetting.AllowInternalLogon)
                {
                    continue;
                }

                var dtoDept = _mapper.Map<Dept, LoginDeptResponseSingle>(dept);
                dtoDept.LastVisit = lastLogins.FirstOrDefault(x => x.DeptId == dept.Id)?.DateLogin;
                dtoDept.DateFormat = _requestContext.UserDateFormat;
                // Sent relative to the server: a user offset of 3 with a server offset of -5 gives
                // 8.
                dtoDept.TimeZoneOffset = (float)(_requestContext.UserTimeZoneCodeOffset - _requestContext.ServerTimeOffset);
                dtoDept.ServerTimeOffset = (float)_requestContext.ServerTimeOffset;
                var editionLogoPath = _preferenceManager.GetEditionLogoPath(dept.Id);
                // The stored edition logo path only picks one of two fixed themed images through a
                // case-insensitive substring test; the stored path itself is never returned.
                if (editionLogoPath.ToLower().Contains("almcomplete"))
                {
                    editionLogoPath = "Themes/Blue/images/EditionLogos/ALMComplete-dark.png";
                }
                else
                {
                    editionLogoPath = "Themes/Blue/images/EditionLogos/QAComplete-dark.png";
                }
                dtoDept.Logo = editionLogoPath;

                // If the UI preference has an entry for this department, the allowed project with
                // exactly that id is used. Otherwise the first allowed project whose id is in the
                // general last-projects list is used.
                var currentProject = uiLastProjects.ContainsKey(dtoDept.DeptId) ?
                    projects.FirstOrDefault(x => x.DeptId == dtoDept.DeptId && x.ProjectId == uiLastProjects[dtoDept.DeptId])
                        : projects.FirstOrDefault(x => x.DeptId == dtoDept.DeptId && lastProjects.Contains(x.ProjectId));

                // Fallbacks are the department's first allowed project, then 0. Example: the UI
                // preference is 42 for dept 7, project 42 is not allowed, and the allowed projects
                // are 10 and 11, so the result is 10.
                dtoDept.LastProjectId = currentProject?.ProjectId ?? projects.FirstOrDefault(x => x.DeptId == dtoDept.DeptId)?.ProjectId ?? 0;

                // Selected is set only once a department has been chosen in this session, and only
                // for the request's current department.
                if (session.IsDepartmentSelected && dtoDept.DeptId == _requestContext.DeptId)
                {
                    dtoDept.Selected = true;
                }

                var deptApp = deptApps?.FirstOrDefault(x => x.DeptId == dept.Id);
                if (deptApp != null)
                {
                    dtoDept.IsTrial = string.Equals(deptApp.CCNbr, "trial", StringComparison.CurrentCultureIgnoreCase);
                }

                dtoDept.AllowedProjects = projects.Where(x => x.DeptId == dtoDept.DeptId).Select(x => x.ProjectId).ToArray();

                dtos.Add(dtoDept);
            }

            // Most recent visit first; a department never visited has a null LastVisit and sorts
            // after all dated ones.
            return dtos.OrderByDescending(d => d.LastVisit).ToList();
        }

        /// <summary>
        /// Switches the signed-in user into a department. All checks run before the session or
        /// login rows change, so an exception from any of them leaves the previous department in
        /// place.
        /// </summary>
        public void Post(LoginSetDeptPostRequest request)
        {
            ExecuteRequest(request,
                r =>
                {
                    // Access is checked first, so no department data is loaded for a department
                    // the user may not enter.
                    if (!_personManager.HasAccessToDept(_requestContext.UserId, r.DeptId))
                    {
                        throw new Exception("Unable to change the department. Access denied.");
                    }

                    var dept = _deptManager.Get(r.DeptId);
                    dept = _deptManager.LoadDeptApp(dept);
                    if (dept.DeptApp == null)
                    {
                        throw new Exception(string.Format("The entity {0} with the ID {1} was not found.", "DeptApp", r.DeptId));
                    }
                    // These helper checks run in this order, using the caller's IP for the machine
                    // and user-count checks, and all of them come before the session is touched.
                    _authHelper.CheckSaasLicenseExpiration(dept.Id);
                    _authHelper.CheckTrialExpiration(dept.Id);
                    _authHelper.CheckForMachine(Request.RemoteIp, _requestContext.UserName, dept.Id, _requestContext.UserId);
                    _authHelper.CheckLicenseNbrUsers(Request.RemoteIp, _requestContext.UserId, dept.Id, _requestContext.IsSecurityAdmin);

                    // Only a QacAuthSession that has a request context can carry the department,
                    // so any other session is rejected.
                    var session = Request.GetSession(false) as QacAuthSession;
                    if (session?.RequestContext == null)
                    {
                        throw new Exception("Unable to find an authentication session.");
                    }

                    // The department is written to the session's own request context; the session
                    // is saved further down so later requests see it.
                    session.RequestContext.DeptId = dept.Id;

                    var userId = _requestContext.UserId;
                    var deptId = dept.Id;
                    var machine = RequestContext.IpAddress;
                    var sessionId = session.Id;
                    // An open login row is one for this user, department, IP and session id that
                    // has no logout time and is not locked out.
                    var person = _personLoginManager.GetCollection(x => x.UserId == userId
                                                                     && x.DeptId == deptId
                                                                     && x.DateLogout == null
                                                                     && x.Machine == machine
                                                                     && x.SessionId == sessionId
                                                                     && !x.IsLockedOut)
                        .FirstOrDefault();
                    var authSessionTimeout = _preferenceManager.GetAuthSessionTimeout(deptId);
                    // With no open row, a new login is recorded together with the department's
                    // current count of logged-in users, and then SpLogIn is called for the user.
                    // Otherwise the existing row is updated.
                    if (person == null)
                    {
                        var concurrentUsersNum = _personLoginManager.GetCountOfLoggedInUsers(deptId, userId, machine);
                        _personLoginManager.SpAddPersonLogin(userId, deptId, machine, concurrentUsersNum, sessionId, authSessionTimeout, session.AutoRestore);
                        _personLoginManager.SpLogIn(userId);
                    }
                    else
                    {
                        person.DeptId = deptId;
                        _personLoginManager.Update(person);
                    }

                    // The department's session timeout and a fresh LastModified are stored, and
                    // IsDepartmentSelected is what marks this department as Selected in the
                    // department list.
                    session.SessionTimeout = authSessionTimeout;
                    session.LastModified = DateTime.UtcNow;
                    session.IsDepartmentSelected = true;

                    Request.SaveSession(session);

                    // The LogIn notification goes out only after the session has been saved.
                    _authHelper.SendAuthNotification("LogIn", session);
                });
        }

        #endregion

        #region CheckLogin

        public CheckLoginResponse Get(CheckLoginGetRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    // True only when the user has at least one open, not locked-out login row for
                    // the current department from the caller's IP; the session id plays no part
                    // here.
                    var cnt = _personLoginManager.Count(x => x.UserId == _requestContext.UserId &&
                                               x.DeptId == _requestContext.DeptId &&
                                               x.IsLockedOut == false &&
                                               x.Machine == RequestContext.IpAddress &&
                                               x.DateLogout == null);

                    return new CheckLoginResponse
                    {
                        Result = cnt > 0
                    };
                });
        }

        #endregion

        #region ResetPassword

        /// <summary>
        /// Starts password recovery by email. The request returns normally in every case, and
        /// failures are written to the database log.
        /// </summary>
        public void Post(LoginRequestResetPasswordPostRequest request)
        {
            var person = _personManager.GetByEmail(request.Email);
            // An unknown address is logged and the method returns without sending anything, so the
            // caller gets the same empty response as for a known address.
            if (person == null)
            {
                _dbLogManager.Add(Log.Common.Severities.Error, Log.Common.Codes.InternalServerError, "InternalAPI",
                    $"RequestResetPassword: '{request.Email}'. Error: '{ErrorMessages.Common.ResetPasswordInvalidEmail}'");

                return;
            }

            // All checks and the ticket creation share one try block, so any rejection sends the
            // person an error email instead of a reset link.
            RecoveryTicket recoveryTicket;
            try
            {
                _authHelper.CheckSaasLicenseExpiration(person.PrimaryDeptId);
                _authHelper.CheckTrialExpiration(person.PrimaryDeptId);

                var ssoSettings = _ssoSettingsManager.GetByDeptId(person.PrimaryDeptId);
                // A department with SSO enabled that disallows internal logon cannot reset
                // passwords here.
                if (ssoSettings?.IsEnabled == true && !ssoSettings.AllowInternalLogon)
                {
                    throw new Exception("You cannot change your password while SSO is enabled.");
                }

                // An AD account is blocked only when AD authentication is enabled in its primary
                // department's preferences; a Dept holding just the id is enough for that lookup.
                if (person.IsADAccount)
                {
                    var preferences = _preferenceManager.GetPreferenceForDept(new Dept { Id = person.PrimaryDeptId }).ToList();
                    if (_preferenceManager.IsAdAuthEnabled(preferences))
                    {
                        throw new Exception("You cannot change the password while Active Directory is enabled. Please contact your system administrator.");
                    }
                }

                // The ticket is created last, so no token exists when an earlier check fails.
                recoveryTicket = _recoveryTicketManager.AddTokenForEmail(person.Email);
            }
            catch (Exception ex)
            {
                _dbLogManager.Add(Log.Common.Severities.Error, Log.Common.Codes.InternalServerError, "InternalAPI",
                    $"RequestResetPassword: '{request.Email}'. Error: '{ex.Message}'");

                _emailManager.SendRestorePasswordErrorEmail(person, ex.Message);
                return;
            }

            // A failure to send the reset email is only logged; the ticket that was already
            // created stays in place.
            try
            {
                _emailManager.SendRestorePasswordEmail(person, recoveryTicket.Token);
            }
            catch (Exception ex)
            {
                _dbLogManager.Add(Log.Common.Severities.Error, Log.Common.Codes.InternalServerError, "InternalAPI",
                    $"RequestResetPassword: '{request.Email}'. Error: '{ex.Message}'");
            }
        }

        /// <summary>
        /// Completes recovery. The token yields the email it was issued for, and the new password
        /// must pass the same rules as a change. The token is removed only after success, so a
        /// rejected password leaves it usable for another try.
        /// </summary>
        public void Post(LoginResetPasswordPostRequest request)
        {
            string email;
            if (!_recoveryTicketManager.ValidateToken(request.Token, out email))
            {
                throw new Exception("Unable to reset the password. Either the token is invalid or the user does not exist.");
            }

            var person = _personManager.GetByEmail(email);
            if (person == null)
            {
                // A token whose user no longer exists is removed so it cannot be used again.
                _recoveryTicketManager.Remove(request.Token);
                throw new Exception("The user was not found.");
            }

            SetNewPassword(person.Id, person.Email, person.PrimaryDeptId, request.NewPassword);

            _recoveryTicketManager.Remove(request.Token);
        }

        /// <summary>
        ///     Check if the ResetToken is valid.
        /// </summary>
        public void Get(LoginCheckResetToken request)
        {
            // Validates exactly as the reset does but changes nothing. An invalid token and a
            // missing user give the same message, and a token whose user is gone is removed.
            string email;
            if (!_recoveryTicketManager.ValidateToken(request.Token, out email))
            {
                throw new Exception("Unable to reset the password. Either the token is invalid or the user does not exist.");
            }

            var person = _personManager.GetByEmail(email);
            if (person == null)
            {
                _recoveryTicketManager.Remove(request.Token);
                throw new Exception("Unable to reset the password. Either the token is invalid or the user does not exist.");
            }
        }

        /// <summary>
        /// The old password is authenticated first; a blank new password gives the same error as
        /// wrong credentials.
        /// </summary>
        public void Post(ChangePasswordPostRequest request)
        {
            var userInfo = _membershipManager.AuthenticateWithEmailAndPassword(request.Email, request.OldPassword, null, true, false);
            if (userInfo == null || string.IsNullOrWhiteSpace(request.NewPassword))
            {
                throw new Exception(ErrorMessages.Common.CannotRecognizeEmailAndPassword);
            }

            SetNewPassword(userInfo.UserId, userInfo.Email, userInfo.DeptId, request.NewPassword);
        }

        /// <summary>
        /// License and trial checks always run. The other rules apply only when advanced security
        /// is on for deptId, and each failure throws before anything is stored.
        /// </summary>
        private void SetNewPassword(int userId, string email, int deptId, string newPassword)
        {
            _authHelper.CheckSaasLicenseExpiration(deptId);
            _authHelper.CheckTrialExpiration(deptId);
            if (_preferenceManager.IsAdvancedSecurityEnabled(deptId))
            {
                var minLengthForUserDept = _preferenceManager.GetPasswordMinLength(deptId);
                // Example: with a minimum of 8, a 6-character password throws with 8 in the
                // message.
                if (newPassword.Length < minLengthForUserDept)
                {
                    throw new Exception(string.Format(ErrorMessages.Common.AdvancedSecurityMinPasswordLength,
                        minLengthForUserDept));
                }

                // IsAlphaNumericPassword can itself throw for a disallowed character before this
                // error is reached.
                if (_preferenceManager.IsRequiredAlphaNumericPassword(deptId) &&
                    !IsAlphaNumericPassword(newPassword))
                {
                    throw new Exception(ErrorMessages.Common.AdvancedSecurityAlphanumericPasswordRequired);
                }

                var passwordExpired = _membershipManager.PasswordExpired(userId, deptId);
                var passwordChangeRequired = _membershipManager.PasswordChangeRequired(userId);
                var minDaysRequiredForUserDept = _preferenceManager.GetPasswordMinDaysRequired(deptId);
                var daysSinceLastPasswordChange = _membershipManager.DaysSinceLastPasswordChange(userId);
                // The minimum-days rule is skipped when a change is required, the password has
                // expired, the day count is negative, or the minimum is 0. Example: a minimum of 3
                // with the last change 1 day ago reports 2 days remaining.
                if (!passwordChangeRequired && !passwordExpired &&
                    daysSinceLastPasswordChange >= 0 && minDaysRequiredForUserDept > 0 &&
                    daysSinceLastPasswordChange < minDaysRequiredForUserDept)
                {
                    throw new Exception(string.Format(
                        ErrorMessages.Common
                            .AdvancedSecurityPasswordChangeNotAllowedMinDays,
                        minDaysRequiredForUserDept - daysSinceLastPasswordChange));
                }

                // The password is compared with the account email, ignoring case.
                if (string.Equals(newPassword, email, StringComparison.CurrentCultureIgnoreCase))
                {
                    throw new Exception(ErrorMessages.Common.AdvancedSecurityPasswordSameAsEmail);
                }

                // History is trimmed to the kept count before the lookup, so only the last N
                // passwords are matched; a count of 0 turns the history rule off.
                var numPasswordsToMaintain = _preferenceManager.GetNumPasswordsToMaintain(deptId);
                if (numPasswordsToMaintain > 0)
                {
                    _membershipManager.TrimPasswordHistory(userId, numPasswordsToMaintain);
                    if (_membershipManager.IsPasswordInHistory(userId, newPassword))
                    {
                        throw new Exception(string.Format(
                            ErrorMessages.Common.AdvancedSecurityNewPasswordIsInHistory,
                            numPasswordsToMaintain));
                    }
                }
            }

            // Reached only when every rule that applies has passed.
            _membershipManager.SetNewPassword(userId, newPassword);
        }

        /// <summary>
        /// Returns whether the password mixes at least three of four character classes, and throws
        /// rather than returning false on any character outside the allowed set.
        /// </summary>
        private bool IsAlphaNumericPassword(string password)
        {
            const string allowedChars = " ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz01234567890!@#$%^&*()-_=+:;<,>.?/|\\~`";

            var hasUpper = false;
            var hasLower = false;
            var hasDigit = false;
            var hasSpecial = false;

            foreach (var ch in password.ToCharArray())
            {
                if (!allowedChars.Contains(ch))
                {
                    throw new Exception(string.Format("[AdvancedSecurityInvalidCharacterInPassword]The character {0} is not allowed in passwords", ch));
                }

                // Classes use ASCII ranges; any other allowed character, including space, counts
                // as special.
                if (ch >= 'A' && ch <= 'Z')
                {
                    hasUpper = true;
                }
                else if (ch >= 'a' && ch <= 'z')
                {
                    hasLower = true;
                }
                else if (ch >= '0' && ch <= '9')
                {
                    hasDigit = true;
                }
                else
                {
                    hasSpecial = true;
                }
            }

            var categories = 0;
            if (hasUpper)
            {
                categories++;
            }
            if (hasLower)
            {
                categories++;
            }
            if (hasDigit)
            {
                categories++;
            }
            if (hasSpecial)
            {
                categories++;
            }

            // Example: abc123! has lower, digit and special characters, which is 3 classes and
            // gives true; abcdef12 has 2 classes and gives false.
            return categories >= 3;
        }

        #endregion ResetPassword

        #region SignedIn users
        /// <summary>
        /// Lists the users with open logins in a department. Only a department admin of r.DeptId
        /// may call it; anyone else gets an exception.
        /// </summary>
        public SignedInUsersResponse Post(SignedInUsersPostRequest request)
        {
            return ExecuteRequest(request,
                r =>
                {
                    if (!_personManager.IsDeptAdmin(_requestContext.UserId, r.DeptId))
                    {
                        throw new Exception("Access denied. You have to be a security admin to access this feature");
                    }

                    var result = new SignedInUsersResponse
                    {
                        Users = new List<SignedInUserResponseSingle>()
                    };

                    var signedInUsers = _personLoginManager.GetSignedInUsers(r.DeptId);

                    // An empty list is returned early, so no person lookup runs.
                    if (!signedInUsers.Any())
                    {
                        return result;
                    }

                    // People are loaded once for all distinct user ids and matched in memory.
                    var usersIds = signedInUsers.Select(x => x.UserId).Distinct().ToArray();
                    var persons = _personManager.GetCollection(x => usersIds.Contains(x.Id)).ToList();

                    foreach (var signedInUser in signedInUsers)
                    {
                        // Keeps one entry per user and machine, comparing machines without regard
                        // to case. Later rows for the same pair are dropped, so the first row's
                        // DateLogin is the one shown.
                        if (!result.Users.Any(x => x.UserId == signedInUser.UserId && string.Equals(x.Machine, signedInUser.Machine, StringComparison.CurrentCultureIgnoreCase)))
                        {
                            var person = persons.FirstOrDefault(x => x.Id == signedInUser.UserId);
                            // Login rows whose person is not found are skipped.
                            if (person != null)
                            {
                                // FullName is written as Last, First Mi, and a missing login date
                                // becomes DateTime.MinValue.
                                result.Users.Add(new SignedInUserResponseSingle
                                {
                                    UserId = person.Id,
                                    FullName = $"{person.LastName}, {person.FirstName} {person.Mi}",
                                    Email = person.Email,
                                    DateLogin = signedInUser.DateLogin ?? DateTime.MinValue,
                                    Machine = signedInUser.Machine
                                });
                            }

                        }
                    }

                    return result;
                });
        }
        #endregion
    }
}
