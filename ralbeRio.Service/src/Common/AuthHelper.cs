/*
 * Signs users in by email and password and keeps their login records and session state in step.
 * Authenticate checks the email's form and picks a department when none is given, then
 * authenticates through the membership manager. It then runs the SSO, first-logon and
 * enterprise-license checks and deals with open logins from other machines before filling the
 * session. Login records from the person-login manager are matched by user, department, open
 * logout date and machine IP, and the other public methods update or close them. Failed checks
 * throw an Exception whose message often starts with a bracketed tag the client can recognise.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Mail;
using ZALNETIA.Common;
using ZALNETIA.Common.Auth;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Extensions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Manager.Helpers;
using ralbeRio.Service.Contracts;
using ServiceStack.Logging;
using ServiceStack.ServiceInterface;
using ServiceStack.ServiceInterface.Auth;

namespace ralbeRio.Service.Common
{
    public class AuthHelper : IAuthHelper
    {
        /// <summary>
        /// Set to 30 days in the constructor and passed to SaveSession in OnAuthenticated as the
        /// stored session lifetime.
        /// </summary>
        public TimeSpan SessionExpiry { get; }

        private readonly IMembershipManager _membershipManager;
        private readonly IPersonLoginManager _personLoginManager;
        /// <summary>
        /// A single injected instance that FillAuthSession overwrites and then attaches to the
        /// session, so every fill replaces its earlier values.
        /// </summary>
        private readonly ILorbevelRequestContext _requestContext;
        private readonly IDateTimeFormattedHelper _dateTimeFormatHelper;
        private readonly IDeptManager _deptManager;
        private readonly ISigningLibrary _signingLibrary;
        private readonly IGlobalSettingsProvider _globalSettingsProvider;
        private readonly ISsoSettingsManager _ssoSettingsManager;
        private readonly IPersonManager _personManager;
        private readonly IValidationManager _validationManager;
        private readonly INotificationSender _notificationSender;

        public AuthHelper(IMembershipManager membershipManager, IPersonLoginManager personLoginManager,
            ILorbevelRequestContext requestContext, IDateTimeFormattedHelper dateTimeFormatHelper,
            IDeptManager deptManager, ISigningLibrary signingLibrary, IGlobalSettingsProvider globalSettingsProvider,
            ISsoSettingsManager ssoSettingsManager, IPersonManager personManager,
            IValidationManager validationManager, INotificationSender notificationSender)
        {
            _membershipManager = membershipManager;
            _personLoginManager = personLoginManager;
            _requestContext = requestContext;
            _dateTimeFormatHelper = dateTimeFormatHelper;
            _deptManager = deptManager;
            _signingLibrary = signingLibrary;
            _globalSettingsProvider = globalSettingsProvider;
            _ssoSettingsManager = ssoSettingsManager;
            _personManager = personManager;
            _validationManager = validationManager;
            _notificationSender = notificationSender;
            SessionExpiry = TimeSpan.FromDays(30);
        }

        /// <summary>
        /// Returns false for a malformed email or rejected credentials, and throws for every other
        /// failure. The checks after sign-in run before any session data is written, so a throw
        /// leaves the session unauthenticated.
        /// </summary>
        public bool Authenticate(IServiceBase authService, ILog logger, string userName, string password,
            int deptId, bool logoutOtherMachine = false, int securityAdminLogoutUserId = 0,
            bool autoRestore = false)
        {
            try
            {
                var addr = new MailAddress(userName);
                if (addr.Address != userName)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }

            UserInfo userInfo = null;
            try
            {
                // A deptId of zero or less means no department was chosen. If the user's home
                // department is missing from their allowed projects, the lowest positive project
                // DeptId is used instead. For example, home DeptId 5 with projects in departments
                // 7 and 3 gives deptId 3. Otherwise deptId is passed on unchanged.
                if (deptId <= 0)
                {
                    var userInfoByEmail = _membershipManager.GetUserInfoByEmail(userName);
                    if (userInfoByEmail != null && userInfoByEmail.AllowedProjects.All(x => x.DeptId != userInfoByEmail.DeptId)
                        && userInfoByEmail.AllowedProjects.Any(x => x.DeptId > 0))
                    {
                        deptId = userInfoByEmail.AllowedProjects.Where(x => x.DeptId > 0)
                            .Min(x => x.DeptId);
                    }
                }

                userInfo = _membershipManager.AuthenticateWithEmailAndPassword(userName, password, deptId, false, false);

                // A user who authenticates but has no allowed projects is treated as an error; the
                // catch below logs it and rethrows it.
                if (userInfo != null && !userInfo.AllowedProjects.Any())
                {
                    throw new Exception("Unable to log in. The user does not belong to any active department.");
                }
            }
            catch (Exception e)
            {
                // Logs the request URL and client IP with the error, then rethrows so the caller
                // still receives the original exception.
                logger.Error($"Request {authService.RequestContext.AbsoluteUri} from {authService.RequestContext.IpAddress}\nMessage: {e.Message}\nStackTrace: {e.StackTrace}",e);
                throw;
            }
            if (userInfo == null)
            {
                return false;
            }

            CheckSso(userInfo);

            CheckFirstLogon(userInfo);

            CheckEnterpriseLicenseExpiration();

            // Without the flag, an open login from another IP throws a tagged question, so the
            // client can ask the user and call again with logoutOtherMachine set to close those
            // logins.
            if (logoutOtherMachine)
            {
                LogoutOtherMachines(authService.RequestContext.IpAddress, userInfo);
            }
            else
            {
                CheckLoginFromOtherMachine(authService.RequestContext.IpAddress, userInfo.UserId, userInfo.DeptId);
            }

            // A security admin may also close every open login of another user, but only within
            // the admin's own department.
            if (userInfo.IsSecurityAdmin && securityAdminLogoutUserId > 0)
            {
                LogoutUser(securityAdminLogoutUserId, userInfo.UserName, userInfo.DeptId);
            }

            // Both this cast and the one inside FillAuthSession require the session to be a
            // QacAuthSession.
            var qacSession = (QacAuthSession)FillAuthSession(authService.GetSession(), userInfo);
            qacSession.AutoRestore = autoRestore;
            return true;
        }

        /// <summary>
        /// Throws on the first open, unlocked login for the same user and department whose machine
        /// IP differs from the caller's IP.
        /// </summary>
        public void CheckLoginFromOtherMachine(string clientIpAddress, int userId, int deptId)
        {
            var personLogin = _personLoginManager.GetCollection(x =>
                x.UserId == userId && x.DeptId == deptId
                                   && !x.IsLockedOut
                                   && x.DateLogout == null
                                   && x.Machine != clientIpAddress).FirstOrDefault();
            if (personLogin != null)
            {
                throw new Exception($"[AlreadyLoggedInFromAnotherMachine] Currently, this user account is logged in from another machine ({personLogin.Machine}). Would you like to log the user account off the other machine and proceed with your login?");
            }
        }

        private void LogoutOtherMachines(string clientIpAddress, UserInfo userInfo)
        {
            var logins = _personLoginManager.GetCollection(x =>
                x.UserId == userInfo.UserId && x.DeptId == userInfo.DeptId
                                            && !x.IsLockedOut
                                            && x.DateLogout == null
                                            && x.Machine != clientIpAddress).ToList();

            foreach (var login in logins)
            {
                // A null UserId or DeptId on a record is passed as 0.
                _personLoginManager.SpLogoutPersonLogin(login.UserId ?? 0, login.DeptId ?? 0,
                    login.Machine, userInfo.UserName);
            }
        }

        /// <summary>
        /// Unlike LogoutOtherMachines this has no machine filter, so it closes the user's open
        /// logins on every machine in the department.
        /// </summary>
        public void LogoutUser(int userId, string userName, int deptId)
        {
            var logins = _personLoginManager.GetCollection(x =>
                x.UserId == userId && x.DeptId == deptId
                                   && !x.IsLockedOut
                                   && x.DateLogout == null);

            foreach (var login in logins)
            {
                _personLoginManager.SpLogoutPersonLogin(userId, deptId, login.Machine, userName);
            }
        }

        public void UpdateSessionIpAddress(IAuthSession session, string newIpAddress)
        {
            // Does nothing unless the session carries positive user and department ids.
            if (session is not QacAuthSession qacSession || qacSession.RequestContext?.UserId <= 0 || qacSession.RequestContext?.DeptId <= 0)
            {
                return;
            }
            // Finds the open login tied to this session id and to the IP currently stored on the
            // session. It then moves the record, the session's IpAddress and the IpAddressUpdated
            // flag to the new IP together, so later lookups by machine still match.
            var personLogin = _personLoginManager.GetCollection(x => x.DateLogout == null
                                                                     && x.UserId == qacSession.RequestContext.UserId
                                                                     && x.DeptId == qacSession.RequestContext.DeptId
                                                                     && x.SessionId == session.Id
                                                                     && x.Machine == qacSession.IpAddress)
                .FirstOrDefault();

            if (personLogin != null)
            {
                personLogin.Machine = newIpAddress;
                _personLoginManager.Update(personLogin);
                qacSession.IpAddress = newIpAddress;
                qacSession.IpAddressUpdated = true;
            }
        }

        public IAuthSession FillAuthSession(IAuthSession session, UserInfo userInfo, int? deptId = null)
        {
            _requestContext.FillFromUserInfo(userInfo);
            // An explicit deptId overrides the user's home department, letting a caller fill the
            // session for another department.
            _requestContext.DeptId = deptId ?? userInfo.DeptId;
            _requestContext.UserDateFormat = _dateTimeFormatHelper.GetDateFormat();
            _requestContext.UserTimeZoneCodeOffset = _dateTimeFormatHelper.GetTzCodeOffset();
            _requestContext.ServerTimeOffset = _dateTimeFormatHelper.GetDatabaseServerTzOffset();
            ((QacAuthSession)session).RequestContext = _requestContext;
            // The email is used both as the session's Email and as its UserAuthName.
            session.IsAuthenticated = true;
            session.Email = userInfo.Email;
            session.UserAuthName = userInfo.Email;
            return session;
        }

        public void OnAuthenticated(IServiceBase authService, IAuthSession session, IOAuthTokens tokens, Dictionary<string, string> authInfo)
        {
            if (session is QacAuthSession qacSession)
            {
                // The client IP is stored before saving so that UpdateSessionIpAddress can later
                // find the login record by machine.
                qacSession.IpAddress = authService?.RequestContext?.IpAddress;
            }
            // The session is saved with the 30-day expiry before the session's own OnAuthenticated
            // hook runs.
            authService.SaveSession(session, SessionExpiry);
            session.OnAuthenticated(authService, session, tokens, authInfo);
        }

        public void OnLogout(IServiceBase authService, Auth request)
        {
            // The login record is closed first; the notification then reads user and projects from
            // the same session.
            LogoutPersonLogin(authService);
            SendAuthNotification("LogOut", authService.GetSession());
        }

        public void CheckLicenseNbrUsers(string clientIpAddress, int userId, int deptId, bool isSecurityAdmin)
        {
            var dept = _deptManager.Get(deptId);
            dept = _deptManager.LoadDeptApp(dept);
            // The stored user count is accepted only if its string form verifies against the
            // stored signature. On failure the error tag depends on whether the install is
            // enterprise.
            if (!_signingLibrary.VerifySign(dept.DeptApp.LicenseNbrUsers.ToString(), dept.DeptApp.LicenseNbrUsersSign))
            {
                if (_globalSettingsProvider.IsEnterprise)
                {
                    throw new Exception("[LicenseNbrUsersErrorEnt]An error occurred when checking the licensed number of users");
                }

                throw new Exception("[LicenseNbrUsersError]An error occurred when checking the licensed number of users");
            }

            var activeNbrUser = _personLoginManager.GetCountOfLoggedInUsers(deptId, userId, clientIpAddress);

            // Reaching the limit already blocks sign-in: with 10 licenses and a count of 10 this
            // throws. Security admins get a message listing options, including logging out a user,
            // which Authenticate supports through securityAdminLogoutUserId.
            if (activeNbrUser >= dept.DeptApp.LicenseNbrUsers)
            {
                if (isSecurityAdmin)
                {
                    throw new Exception(
                        $"[LicenseNbrUsersErrorSecurityAdmin]Currently, all your licenses are in use. You have a {dept.DeptApp.LicenseNbrUsers}-concurrent user license. Here are the options:<br><br>1. Contact RalneRex to upgrade your license.<br>2. Log out an existing user.<br> 3. Try again later once a license is freed up.");
                }

                throw new Exception(
                    $"Sorry, but the maximum number of users are logged on right now, please try again later.  Your company currently has {dept.DeptApp.LicenseNbrUsers} floating (concurrent) user licenses and they are all in use. Please contact your security administrator for details on increasing the number of user licenses. Thank you.");
            }
        }

        private void CheckSso(UserInfo userInfo)
        {
            // Password sign-in is refused only when SSO is enabled for the user's department and
            // internal logon is not allowed.
            var sso = _ssoSettingsManager?.GetByDeptId(userInfo.DeptId);
            if (sso?.IsEnabled == true && !sso.AllowInternalLogon)
            {
                throw new Exception(
                    "You cannot sign in by using an email address and password while SSO is enabled.");
            }
        }

        private void CheckFirstLogon(UserInfo userInfo)
        {
            var person = _personManager?.Get(userInfo.UserId);
            // Non-AD accounts with zero recorded logons must change their password first. When no
            // person is found, the second test compares null with 0 and is false, so nothing is
            // thrown.
            if (person?.IsADAccount != true && person?.NbrTimesLogon == 0)
            {
                throw new Exception("[UserFirstLogon]The security policy requires you to change your password on this login.");
            }
        }

        public void CheckEnterpriseLicenseExpiration()
        {
            if (_globalSettingsProvider?.IsEnterprise == true)
            {
                var validation = _validationManager?
                    .GetCollection(x => x.ValidationType == "POC_eval")
                    .FirstOrDefault();
                // A Description that does not parse as a date never blocks sign-in. A parsed date
                // blocks once it is at or before the local current time.
                if (DateTime.TryParse(validation.Description, out var expirationDate) && expirationDate <= DateTime.Now)
                {
                    throw new Exception("[EnterpriseLicenseExpired]Your license has expired.");
                }
            }
        }

        public void CheckSaasLicenseExpiration(int deptId)
        {
            // This runs only when IsEnterprise is exactly false; a null provider yields null, and
            // the check is skipped.
            if (_globalSettingsProvider?.IsEnterprise == false)
            {
                var dept = _deptManager.Get(deptId);
                dept = _deptManager.LoadDeptApp(dept);
                // Trial departments are skipped here, with a case-insensitive match on CCNbr;
                // CheckTrialExpiration handles them instead.
                if (dept.DeptApp != null && !string.Equals(dept.DeptApp.CCNbr, "trial", StringComparison.CurrentCultureIgnoreCase))
                {
                    if (dept.DeptApp.DateSubEnd < DateTime.Now)
                    {
                        throw new Exception($"[SaasLicenseExpired]Your subscription was canceled by {dept.DeptApp.SubCanceledBy} on {dept.DeptApp.DateSubEnd}, therefore, you may not use the product until you re-subscribe. Please consider re-subscribing, we would love to have you back!.");
                    }
                }
            }
        }

        public void CheckTrialExpiration(int deptId)
        {
            var dept = _deptManager.Get(deptId);
            dept = _deptManager.LoadDeptApp(dept);

            // When DeptApp is null the first comparison fails, so no exception is thrown.
            // Billing-exempt departments get the message without the expiry date.
            if (string.Equals(dept.DeptApp?.CCNbr, "Trial", StringComparison.CurrentCultureIgnoreCase) &&
                dept.DeptApp?.CCExpireDate < DateTime.Now)
            {
                if (dept.DeptApp.IsBillingExempt)
                {
                    throw new Exception("[TrialExpired]Your trial has expired");
                }

                throw new Exception($"[TrialExpired]Your trial has expired {dept.DeptApp.CCExpireDate}");
            }

        }

        private void LogoutPersonLogin(IServiceBase serviceBase)
        {
            var session = serviceBase.GetSession();
            var qacSession = session as QacAuthSession;

            // Missing session data gives 0 for both ids, which sends the code into the record
            // lookup below.
            int userId = qacSession?.RequestContext?.UserId ?? 0;
            int deptId = qacSession?.RequestContext?.DeptId ?? 0;
            string machine = serviceBase.RequestContext.IpAddress;

            if (userId <= 0 || deptId <= 0)
            {
                // Falls back to the newest open login for this session id, sorted by DateLogin
                // descending with a limit of 1. It uses that record's ids only when its machine
                // matches the request IP case-insensitively and both ids are positive; otherwise
                // it returns without logging anything out.
                var personLogin = _personLoginManager.GetCollection(x => x.SessionId == session.Id && x.DateLogout == null, new PagingParams{Limit = 1}, new List<ISortingParams<PersonLogin>>
                {
                    new SortingParams<PersonLogin>
                    {
                        Key = (x) => x.DateLogin, Ascending = false
                    }
                }).FirstOrDefault();
                if (personLogin == null)
                    return;
                if (string.Equals(personLogin.Machine, machine, StringComparison.CurrentCultureIgnoreCase) 
                    && personLogin.UserId > 0 && personLogin.DeptId > 0)
                {
                    userId = personLogin.UserId.Value;
                    deptId = personLogin.DeptId.Value;
                }
                else
                {
                    return;
                }
            }

            // Closes the login for this user, department and request IP, passing null for the name
            // argument.
            _personLoginManager.SpLogoutPersonLogin(userId, deptId, machine, null);
        }

        public void SendAuthNotification(string eventType, IAuthSession session)
        {
            // Sends one notification per allowed project, and only when the session has a positive
            // user id and at least one project.
            if (session is QacAuthSession { RequestContext: not null } qacSession
                && qacSession.RequestContext.UserId > 0
                && qacSession.RequestContext.AllowedProjects != null && qacSession.RequestContext.AllowedProjects.Any())
            {
                foreach (var project in qacSession.RequestContext.AllowedProjects)
                {
                    _notificationSender.SendNotification(project.ProjectId, EntityCode.Users.ToString(),
                        qacSession.RequestContext.UserId, eventType, null, null);
                }
            }
        }

        public bool CheckForMachine(string remoteIp, string userName, int deptId, int userId)
        {
            // Runs the same query as CheckLoginFromOtherMachine but uses a different error tag. It
            // either throws or returns true, and never returns false.
            var personLogin = _personLoginManager.GetCollection(x =>
                x.UserId == userId && x.DeptId== deptId 
                                   && !x.IsLockedOut
                                   && x.DateLogout == null
                                   && x.Machine != remoteIp).FirstOrDefault();
            if (personLogin != null)
            {
                throw new Exception(
                    $"[FromAnotherMachine] Currently, this user account is logged in from another machine ({personLogin.Machine}) with same Department ({personLogin.DeptId})");
            }
            return true;
        }
    }
}
