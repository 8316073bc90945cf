/*
 * Authenticates users and test hosts, resolves the department a session runs in, builds role
 * strings from stored privileges, and handles password changes and expiry. Every login path that
 * succeeds ends in a UserInfo holding the person, the allowed projects, the admin type and the
 * chosen department. A login can succeed in three ways: by a global password, by Active Directory
 * (an LDAP bind configured through department preferences), or by a local password. The local
 * password is either decrypted and compared directly, or, under advanced security, checked through
 * the password history with a lockout counter stored on the person. Department preferences decide
 * which of these branches runs, so every branch reads them before it checks any credential.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Common.Exceptions;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Business.legacy;
using ZALNETIA.Core.Contracts.Manager;
using ZALNETIA.Core.Contracts.Repository;
using IPasswordHistoryManager = ZALNETIA.Core.Contracts.Manager.IPasswordHistoryManager;
using ZALNETIA.Common.Contracts;

namespace ZALNETIA.Core.Manager
{
    /// <summary>
    /// Has no state of its own beyond the injected collaborators. Each call reads the person and
    /// the preferences again, and writes logon counters and passwords back through the person
    /// repository.
    /// </summary>
    public class MembershipManager: IMembershipManager
    {
        private readonly IProjectRepository _projectRepository;
        private readonly IPersonRepository _personRepository;
        /// <summary>
        /// Decrypts stored user passwords and the stored LDAP lookup password, and encrypts new
        /// passwords before they are saved.
        /// </summary>
        private readonly IEncryptStrategy _encryptStrategy;
        private readonly IPersonPrivsRepository _personPrivsRepository;
        private readonly ITableTestHostRepository _tableTestHostRepository;
        private readonly IPreferenceManager _preferenceManager;
        private readonly IActiveDirectoryAuthProvider _activeDirectoryAuthProvider;
        private readonly IDeptManager _deptManager;
        private readonly IPasswordHistoryManager _passwordHistoryManager;
        /// <summary>
        /// Supplies one password that, when it is non-blank and matches exactly, logs in any active
        /// person who was found, with no further credential or lockout check.
        /// </summary>
        private readonly IGlobalPasswordProvider _globalPasswordProvider;
        /// <summary>
        /// Creates the local person record when a directory user logs in for the first time and
        /// auto-creation is enabled.
        /// </summary>
        private readonly IAddNewUserHelper _addNewUserHelper;

        /// <summary>
        /// The person, privilege, encryption, preference and directory collaborators pass through
        /// CheckNullDependency. The project, test host, department, history, global password and
        /// new-user collaborators are stored as given, so they are dereferenced only on the paths
        /// that use them.
        /// </summary>
        public MembershipManager(IPersonRepository personRepository, 
            IPersonPrivsRepository personPrivsRepository, 
            IEncryptStrategy encryptStrategy, 
            IProjectRepository projectRepository,
            ITableTestHostRepository tableTestHostRepository,
            IPreferenceManager preferenceManager,
            IActiveDirectoryAuthProvider activeDirectoryAuthProvider,
            IDeptManager deptManager,
            IPasswordHistoryManager passwordHistoryManager,
            IGlobalPasswordProvider globalPasswordProvider,
            IAddNewUserHelper addNewUserHelper)
        {
            _projectRepository = projectRepository;
            _tableTestHostRepository = tableTestHostRepository;
            _personRepository = personRepository.CheckNullDependency();
            _personPrivsRepository = personPrivsRepository.CheckNullDependency();
            _encryptStrategy = encryptStrategy.CheckNullDependency();
            _preferenceManager = preferenceManager.CheckNullDependency();
            _activeDirectoryAuthProvider = activeDirectoryAuthProvider.CheckNullDependency();
            _deptManager = deptManager;
            _passwordHistoryManager = passwordHistoryManager;
            _globalPasswordProvider = globalPasswordProvider;
            _addNewUserHelper = addNewUserHelper;
        }

        /// <summary>
        /// Resolves a person by email, then picks the department and runs the first matching
        /// credential branch in this order: global password, directory account, advanced security,
        /// plain stored password. deptId is optional; null or 0 means the person's primary
        /// department. skipExpirationCheck is only passed on to the advanced-security branch, and
        /// skipCache is not read here.
        /// </summary>
        public UserInfo AuthenticateWithEmailAndPassword(string email, string password, int? deptId = null, bool skipExpirationCheck = false, bool skipCache = false)
        {
            // A blank email or password returns null rather than throwing, so callers must handle
            // null as well as the exceptions below.
            if (string.IsNullOrWhiteSpace(email) || string.IsNullOrWhiteSpace(password))
            {
                return null;
            }

            // An unknown email does not fail at once. With a department given, the user may be
            // created on the fly from the directory.
            var person = _personRepository.GetByEmail(email);

            if (person == null)
            {
                // try to authenticate into Active Directory
                // if succeed, create the new user and allow to log in
                if (deptId != null && deptId > 0)
                {
                    // Auto-creation needs a department, because AD settings and the defaults for
                    // new users live in that department's preferences.
                    var preferencesList = _preferenceManager.GetPreferenceForDept(new Dept {Id= deptId.Value}).ToList();
                    var useActiveDirectory = _preferenceManager.IsAdAuthEnabled(preferencesList);
                        var autocreateUser = _preferenceManager.IsAdAutoCreateUserEnabled(preferencesList);

                        // Both flags must be on; AD authentication alone does not create local
                        // accounts.
                        if (useActiveDirectory && autocreateUser)
                        {
                            // The email doubles as the directory search value, because there is no
                            // stored person yet to supply ADSearchValue.
                            var isPasswordValid = ValidateActiveDirectory(preferencesList, email, password, email);

                            // A false result means the account exists in the directory but the
                            // password was wrong. Other directory failures throw from
                            // ValidateActiveDirectory before reaching here.
                            if (isPasswordValid)
                            {
                                // create local user based on defined default values from the preferences
                                var ldapParameters = GetLdapParameters(preferencesList);

                                // get ldap data
                                var ldapData = _activeDirectoryAuthProvider.SearchForUsers(ldapParameters, email).FirstOrDefault();

                                // A valid bind without a search hit, or a helper that returns
                                // null, falls through to the NotFound exception below.
                                if (ldapData != null)
                                {
                                    // The new person gets the project, time zone and security
                                    // group defaults read from the same department preferences,
                                    // plus the attributes returned by the directory search.
                                    person = _addNewUserHelper.AddNewUserToQAC(deptId.Value, ldapParameters.NewUserDefaultProject,
                                        ldapParameters.NewUserDefaultTimeZone, ldapParameters.NewUserDefaultSecurityGroup, ldapData);

                                    if (person != null)
                                    {
                                        var adminType = _personRepository.IsDeptAdmin(person.Id, deptId.Value);
                                        // The session is bound to the requested department, with
                                        // projects read fresh for the newly created person.
                                        return new UserInfo(person.Id, email,
                                            GetAllowedProjects(person.Id).ToArray(), adminType,
                                            deptId.Value, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
                                    }
                                }
                            }
                        }
                }    
                
                // Reached for every unknown email that was not auto-created, including when no
                // department was given.
                throw new NotFoundException("The user was not found.");
            }

            // An inactive account is rejected before any password check, so even the global
            // password cannot log it in.
            if (!person.IsActive) throw new AccessDeniedException("The account is disabled.");

            // Allowed projects drive both the department checks and the UserInfo, so they are
            // fetched once and reused.
            var allowedProjects = GetAllowedProjects(person.Id).ToArray();

            // An explicitly requested department must contain at least one project the person may
            // access. Example: projects in depts {3, 7} and a request for dept 5 give
            // AccessDenied.
            if (deptId.HasValue && deptId > 0 && allowedProjects.All(p => p.DeptId != deptId.Value))
            {
                throw new AccessDeniedException(@"[UnableAccessDepartmentOnLogin]You have no permissions to access this department.");
            }

            // A nullable comparison with null is false, so a missing or non-positive deptId falls
            // back to the primary department.
            deptId = deptId > 0 ? deptId : person.PrimaryDeptId;

            // Fallback when the primary department has no accessible project. Example: primary
            // dept 5 with projects in depts {7, 3} gives deptId 3, the lowest positive one. If no
            // project has a positive DeptId, the primary department stays.
            if (allowedProjects.All(x => x.DeptId != deptId) && allowedProjects.Any(x => x.DeptId > 0))
            {
                // here we pick the lowest dept if customer has privileges in non-base department
                deptId = allowedProjects.Where(x => x.DeptId > 0).Min(x => x.DeptId);
            }


            // check password as a global password
            var globalPassword = _globalPasswordProvider.GetGlobalPassword();
            // Checked before the directory and lockout branches, so a match bypasses both of them,
            // and also the logon attempt counter.
            if (!string.IsNullOrWhiteSpace(globalPassword) && globalPassword == password)
            {
                var adminType = _personRepository.IsDeptAdmin(person.Id, deptId.Value);
                return new UserInfo(person.Id, email, allowedProjects, adminType, deptId.Value, person.PersonName, "user",
                    person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
            }

            // The preferences of the resolved department, not the requested one, choose the
            // credential branch below.
            var deptPreferences = _preferenceManager.GetPreferenceForDept(new Dept { Id = deptId.Value }).ToList();

            // A directory account in a department with AD enabled is checked only against the
            // directory. The locally stored password is never consulted.
            if (person.IsADAccount && _preferenceManager.IsAdAuthEnabled(deptPreferences))
            {
                var validCredentials = ValidateActiveDirectory(deptPreferences, person.Email, password, person.ADSearchValue);
                        
                if (validCredentials)
                {
                    var adminType = _personRepository.IsDeptAdmin(person.Id, deptId.Value);
                    return new UserInfo(person.Id, email, allowedProjects, adminType, deptId.Value, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
                }

                // A failed directory check throws here and does not fall through to the local
                // password check.
                throw new AccessDeniedException("[InvalidCredentials]An invalid password or email address was specified.");
            }

            // Advanced security replaces the plain comparison with a history-based check, lockout
            // counting and the expiration checks.
            if (_preferenceManager.IsAdvancedSecurityEnabled(deptPreferences))
            {
                // A missing or non-numeric preference yields 0 from these helpers.
                var LogonAttemptsAllowed = GetLogonAttemptsAllowed(deptPreferences);
                var LogonMinutesToBlock = GetLogonMinutesToBlock(deptPreferences);

                // Blocks while the lockout window is still open. Example: 3 attempts allowed, 15
                // minutes, the person has 3 failures and the last was 10 minutes ago, so the login
                // is blocked. At 20 minutes ago the check is skipped and the password is tried
                // again. A block time of 0 never blocks here.
                if (LogonMinutesToBlock > 0 && person.LogonAttempts >= LogonAttemptsAllowed && person.LastLogonAttempt != null && person.LastLogonAttempt.Value.ToUniversalTime().AddMinutes(LogonMinutesToBlock) >= DateTimeOffset.UtcNow)
                {
                    // Thrown before the password is compared, so a correct password is also
                    // refused during the window.
                    throw new UserLoginException("[AdvancedSecurityLoginAttemptsBlocked]This user was blocked after several failed attempts.");
                }

                
                // The only branch in this method that checks password expiration, and the only one
                // that resets or increments LogonAttempts.
                return AuthenticateUsingSpCompareCurrentPassword(person, password, deptId.Value, skipExpirationCheck, LogonAttemptsAllowed);

            }

            // Plain local check: the stored value is decrypted and compared case-sensitively with
            // the supplied password.
            if (!password.Equals(_encryptStrategy.Decrypt(person.Password)))
            {
                // The message does not say whether the email or the password was wrong.
                throw new AccessDeniedException("[InvalidCredentials]An invalid password or email address was specified.");
            }

            
            // Admin type is evaluated for the resolved department, which may differ from the one
            // requested.
            var relatedDeptAdminType = _personRepository.IsDeptAdmin(person.Id, deptId.Value);
            return new UserInfo(person.Id, email, allowedProjects, relatedDeptAdminType, deptId.Value, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
        }

        /// <summary>
        /// Same branch order as the email login, but always in the person's primary department and
        /// with no on-the-fly user creation. Invalid input returns null.
        /// </summary>
        public UserInfo AuthenticateWithUserIdAndPassword(int userId, string password)
        {
            if (userId <= 0 || string.IsNullOrWhiteSpace(password))
            {
                return null;
            }

            var person = _personRepository.GetByUserId(userId);

            // Unlike the email login, an unknown id always throws NotFound.
            if (person == null) throw new NotFoundException("The user was not found.");

            if (!person.IsActive) throw new AccessDeniedException("The account is disabled.");



            // check password as a global password
            var globalPassword = _globalPasswordProvider.GetGlobalPassword();
            // A global password match logs in any active person in the primary department before
            // the directory or lockout rules apply.
            if (!string.IsNullOrWhiteSpace(globalPassword) && globalPassword == password)
            {
                var globaladminType = _personRepository.IsDeptAdmin(person.Id, person.PrimaryDeptId);
                return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id).ToArray(), globaladminType,
                    person.PrimaryDeptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
            }

            // Preferences come from the primary department, because this entry point takes no
            // department.
            var deptPreferences = _preferenceManager.GetPreferenceForDept(new Dept { Id = person.PrimaryDeptId }).ToList();

            // Directory accounts are judged only by AD when the primary department enables it; a
            // failure throws below.
            if (person.IsADAccount && _preferenceManager.IsAdAuthEnabled(deptPreferences))
            {
                var validCredentials = ValidateActiveDirectory(deptPreferences, person.Email, password, person.ADSearchValue);

                if (validCredentials)
                {
                    var adminType = _personRepository.IsDeptAdmin(person.Id, person.PrimaryDeptId);
                    return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id).ToArray(), adminType, person.PrimaryDeptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
                }

                throw new AccessDeniedException("[InvalidCredentials]An invalid password or email address was specified.");
            }

            if (_preferenceManager.IsAdvancedSecurityEnabled(deptPreferences))
            {
                var LogonAttemptsAllowed = GetLogonAttemptsAllowed(deptPreferences);
                var LogonMinutesToBlock = GetLogonMinutesToBlock(deptPreferences);

                // Same lockout window rule as the email login, measured in UTC from
                // LastLogonAttempt.
                if (LogonMinutesToBlock > 0 && person.LogonAttempts >= LogonAttemptsAllowed && person.LastLogonAttempt != null && person.LastLogonAttempt.Value.ToUniversalTime().AddMinutes(LogonMinutesToBlock) >= DateTimeOffset.UtcNow)
                {
                    throw new UserLoginException("[AdvancedSecurityLoginAttemptsBlocked]This user was blocked after several failed attempts.");
                }

                // Passes 0 for LogonAttemptsAllowed, so a failed password here never increments or
                // checks the attempt counter. Expiration is always checked, and department 0
                // resolves to the primary one.
                return AuthenticateUsingSpCompareCurrentPassword(person, password, 0, false, 0);
            }

            // Plain branch: compare against the decrypted stored password; expiration is not
            // checked.
            if (!password.Equals(_encryptStrategy.Decrypt(person.Password)))
            {
                throw new AccessDeniedException("[InvalidCredentials]An invalid password or email address was specified.");
            }

            
            var adminTypeRelatedDept = _personRepository.IsDeptAdmin(person.Id, person.PrimaryDeptId);
            return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id).ToArray(), adminTypeRelatedDept, person.PrimaryDeptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
        }

        /// <summary>
        /// Reads the LogonAttemptsAllowed preference as an integer. An empty list, a missing code
        /// or a non-integer value all give 0.
        /// </summary>
        private int GetLogonAttemptsAllowed(IList<Preference> deptPreferences)
        {
            // Asserts
            if (deptPreferences == null || !deptPreferences.Any())
            {
                return 0;
            }

            // The first preference with this code wins if there are duplicates; the
            // null-conditional sends a missing entry to TryParse as null, which fails and returns
            // 0.
            if (!int.TryParse(deptPreferences.FirstOrDefault(x => x.Code == "LogonAttemptsAllowed")?.Value, out int value))
            {
                return 0;
            }

            return (value);
        }

        /// <summary>
        /// Same parsing rules as GetLogonAttemptsAllowed, for the LogonMinutesToBlock code. A
        /// result of 0 disables the lockout window check in the callers.
        /// </summary>
        private int GetLogonMinutesToBlock(IList<Preference> deptPreferences)
        {
            // Asserts
            if (deptPreferences == null || !deptPreferences.Any())
            {
                return 0;
            }

            if (!int.TryParse(deptPreferences.FirstOrDefault(x => x.Code == "LogonMinutesToBlock")?.Value, out int value))
            {
                return 0;
            }

            return (value);
        }

        /// <summary>
        /// True when the newest history entry, taken by highest Id, was written by someone other
        /// than the user, meaning another user set the current password. No history means no change
        /// is required.
        /// </summary>
        public bool PasswordChangeRequired(int userId)
        {
            var lastPasswordChange = _passwordHistoryManager
                .GetCollection(x => x.UserId == userId,
                    new List<ISortingParams<PasswordHistory>>
                    {
                        new SortingParams<PasswordHistory> {Key = x => x.Id, Ascending = false}
                    })
                .FirstOrDefault();

            if(lastPasswordChange == null) return false;

            // Example: an entry with UserId 10 and UpdateUserId 1 gives true; a change the user
            // made themselves has UserId equal to UpdateUserId and gives false.
            return lastPasswordChange.UserId != lastPasswordChange.UpdateUserId;
        }

        /// <summary>
        /// Days between the newest history entry and now, in local time. No history gives 0, so a
        /// user without history never counts as expired.
        /// </summary>
        public int DaysSinceLastPasswordChange(int userId)
        {
            var lastPasswordChange = _passwordHistoryManager.GetCollection(x => x.UserId == userId).OrderByDescending(x => x.Id).FirstOrDefault();

            if (lastPasswordChange == null) return 0;

            // Convert.ToInt32 on a double rounds to the nearest integer, with halves going to the
            // even one. Example: 29.6 days gives 30, so a 30-day limit is already reached.
            return Convert.ToInt32((DateTime.Now - lastPasswordChange.DateCreated).TotalDays);
        }

        /// <summary>
        /// A limit of 0 or below from the department preference disables expiry. Example: a limit
        /// of 90 and 90 days since the change gives true.
        /// </summary>
        public bool PasswordExpired(int userId, int deptId)
        {
            var daysPasswordExpire = _preferenceManager.GetDaysPasswordExpires(deptId);

            if (daysPasswordExpire <= 0) return false;

            return DaysSinceLastPasswordChange(userId) >= daysPasswordExpire;
        }

        /// <summary>
        /// Delegates to the history manager; numberOfPasswords is the count handed to that stored
        /// procedure.
        /// </summary>
        public void TrimPasswordHistory(int userId, int numberOfPasswords)
        {
            _passwordHistoryManager.SpTrimPasswordHistory(userId, numberOfPasswords);
        }

        public bool IsPasswordInHistory(int userId, string password)
        {
            return _passwordHistoryManager.IsPasswordInHistory(userId, password);
        }

        /// <summary>
        /// Called only after a successful advanced-security password match. Both conditions throw
        /// the same PasswordExpired message, so callers cannot tell an aged password from one that
        /// another user set.
        /// </summary>
        private void CheckPasswordExpiration(int userId, int deptId)
        {
            if (PasswordExpired(userId, deptId)) // has not changed his password after a set period of time
            {
                throw new AccessDeniedException("[PasswordExpired]Your password has expired. Please change it.");
            }

            
            if (PasswordChangeRequired(userId)) // user has been assigned a Admin created Password that has not been changed
            {
                throw new AccessDeniedException("[PasswordExpired]Your password has expired. Please change it.");
            }
        }

        /// <summary>
        /// Returns true on a valid directory bind and false when the account exists but the
        /// password failed. Any other outcome throws. The adSearchValue updated inside
        /// GetActiveDirectoryInfo stays local to this call.
        /// </summary>
        private bool ValidateActiveDirectory(List<Preference> deptPreferences, string email, string password, string adSearchValue)
        {
            var ldapParams = GetLdapParameters(deptPreferences);
            // GetLdapParameters returns null only for an empty preference list, which is treated
            // as an invalid login rather than an error.
            if(ldapParams == null) return false;

            // The account flag starts at "N" and is set to "Y" only when the lookup in
            // GetActiveDirectoryInfo finds the account.
            var strAccountFound = "N";

            var isAdPasswordValid = GetActiveDirectoryInfo(ldapParams.ConnectionUrl, ldapParams.UserBase, ldapParams.LookupUsername,
                    ldapParams.LookupPassword, ldapParams.QueryAttribute, email, password, ref adSearchValue, ref strAccountFound);

            if(isAdPasswordValid) return true;

                // A flag of "Y" means the account was found but the bind failed, so the caller
                // reports invalid credentials. A flag left at "N" falls to the default case and
                // throws the internal error message.
                switch(strAccountFound)
                {
                    case "Y":
                        return false;
                    case "NotFound":
                        throw new AccessDeniedException("Your account appears to have been deleted from the Active Directory. Please contact your Administrator for help.");
                    default:
                        throw new AccessDeniedException("Active Directory internal error. Please contact your administrator for help.");
                }        
        }

        /// <summary>
        /// First looks the account up with the lookup credentials, then refreshes adSearchValue
        /// from the query attribute, then tries the user's own password. The result code 0 means
        /// success for both provider calls.
        /// </summary>
        private bool GetActiveDirectoryInfo(string ldapConnectionUrl, string userBase, string lookupUserName,
            string lookupUserPassword, string queryAttribute, string email, string password, ref string adSearchValue, ref string strAccountFound)
        {
            string result;

            // 0 means the account exists. 1 returns false at once; any other code breaks out and
            // returns false, leaving the flag untouched.
            int checkResult=_activeDirectoryAuthProvider.CheckExisting(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue, out result);

            switch (checkResult)
            {
                case 0:
                

                    // user exists
                    if (strAccountFound != "NA")
                    {
                        strAccountFound = "Y";
                    }

                    _activeDirectoryAuthProvider.GetAttributeValue(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword,
                        queryAttribute, email, adSearchValue, "sn", out _, out result);
                    _activeDirectoryAuthProvider.GetAttributeValue(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword,
                        queryAttribute, email, adSearchValue, "givenName", out _, out result);
                    // With a query attribute configured, the search value is replaced by that
                    // attribute's directory value. Without one, it is cleared before the password
                    // check.
                    if (!string.IsNullOrEmpty(queryAttribute))
                    {
                        _activeDirectoryAuthProvider.GetAttributeValue(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword,
                            queryAttribute, email, adSearchValue, queryAttribute, out adSearchValue, out result);
                    }
                    else
                    {
                        adSearchValue = string.Empty;

                    }
                    
                    //Validate Active Directory password
                    checkResult = _activeDirectoryAuthProvider.CheckAuthenticationData(ldapConnectionUrl, userBase, lookupUserName,
                        lookupUserPassword, queryAttribute, email, password, adSearchValue, out result);

                    if (checkResult == 0)
                    {
                        return true;
                    }
                    break;
                case 1:
                    return false; 
                }

            return false;
        }

        /// <summary>
        /// Builds LDAP settings from the department preferences. Each missing text preference
        /// becomes an empty string and each missing or non-numeric id becomes 0. The list must not
        /// be null, and an empty list returns null.
        /// </summary>
        private LdapParameters GetLdapParameters(List<Preference> deptPreferences)
        {
            // asserts
            if (!deptPreferences.Any()) return null;

            var LookupUsername = string.Empty;
            var lookUpUsernameValue = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-LookupUserName");
            if (null != lookUpUsernameValue)
            {
                LookupUsername = lookUpUsernameValue.Value;
            }

            var LookupPassword = string.Empty;
            // The lookup password is stored encrypted in the preferences and decrypted here. A
            // blank stored value stays empty, so Decrypt is never called with it.
            var lookUpPasswordValue = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-LookupUserPassword");
            if (null != lookUpPasswordValue && !string.IsNullOrEmpty(lookUpPasswordValue.Value))
            {
                LookupPassword = _encryptStrategy.Decrypt(lookUpPasswordValue.Value);
            }

            var ConnectionUrl = string.Empty;
            var connectionUrlValue = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-LDAPConnectionURL");
            if (null != connectionUrlValue)
            {
                ConnectionUrl = connectionUrlValue.Value;
            }

            var userBase = string.Empty;
            var userBaseValue = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-UserBase");
            if (null != userBaseValue)
            {
                userBase = userBaseValue.Value;
            }

            var queryAttribute = string.Empty;
            var queryAttributeValue = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-QueryAttribute");
            if (null != queryAttributeValue)
            {
                queryAttribute = queryAttributeValue.Value;
            }

            var defaultProject = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-AutoCreateUser-DefaultProject");
            // Example: a missing or non-numeric DefaultProject gives project 0, and that value is
            // passed to the new-user helper unchanged.
            if (!int.TryParse(defaultProject?.Value, out int defaultProjectValue))
            {
                defaultProjectValue = 0;
            }

            var defaultSecurityGroup = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-AutoCreateUser-DefaultSecurityGroup");
            if (!int.TryParse(defaultSecurityGroup?.Value, out int defaultSecurityGroupValue))
            {
                defaultSecurityGroupValue = 0;
            }

            var defaultTimeZone = deptPreferences.FirstOrDefault(x => x.Code == "ActiveDirectory-AutoCreateUser-DefaultTimeZone");
            var defaultTimeZoneValue = string.Empty;
            if (null != defaultTimeZone)
            {
                defaultTimeZoneValue = defaultTimeZone.Value;
            }

            return new LdapParameters()
            {
                ConnectionUrl = ConnectionUrl,
                LookupUsername = LookupUsername,
                LookupPassword = LookupPassword,
                QueryAttribute = queryAttribute,
                UserBase = userBase,
                NewUserDefaultProject = defaultProjectValue,
                NewUserDefaultSecurityGroup = defaultSecurityGroupValue,
                NewUserDefaultTimeZone = defaultTimeZoneValue
            };
        }

        /// <summary>
        /// Advanced-security password check through the stored comparison. A result of 1 means a
        /// match and -1 means the user has no history yet. On success it checks expiry, clears the
        /// lockout counter and returns UserInfo. On failure it counts the attempt when
        /// LogonAttemptsAllowed is non-zero and always ends in an exception.
        /// </summary>
        private UserInfo AuthenticateUsingSpCompareCurrentPassword(Person user, string password, int deptId = 0, bool skipExpirationCheck = false, int LogonAttemptsAllowed = 0)
        {
            var result = _personRepository.CompareCurrentPassword(user.Id, password);

            //Check if we previously created a password history for this user, if not add it now
            if (result == -1)
            {
                var decryptedPassword = _encryptStrategy.Decrypt(user.Password);
                _passwordHistoryManager.SpAddPasswordHistory(user.Id, user.Id, decryptedPassword);
                result = _personRepository.CompareCurrentPassword(user.Id, password);
            }

            // A department of 0 means the primary department, for both the expiry preference and
            // the admin type.
            if (deptId == 0)
                deptId = user.PrimaryDeptId;


            if (result == 1) //password matches current password
            {
                // Expiration is checked after the password matched, so an expired but correct
                // password throws PasswordExpired rather than InvalidCredentials.
                if (!skipExpirationCheck)
                    CheckPasswordExpiration(user.Id, deptId);

                // The counter is written only when it is non-zero, which avoids an update on every
                // clean login.
                if (user.LogonAttempts != 0)
                {
                    user.LogonAttempts = 0;
                    user.LastLogonAttempt = null;
                    _personRepository.Update(user);
                }

                var adminType = _personRepository.IsDeptAdmin(user.Id, deptId);
                return new UserInfo(user.Id, user.Email, GetAllowedProjects(user.Id).ToArray(), adminType, deptId, user.PersonName, "user", user.TimeZoneCode, user.FirstName, user.LastName, user.Mi);
            }

            // Example with 3 attempts allowed: the 1st failure throws InvalidCredentials, the 2nd
            // throws the critical warning, and the 3rd throws Blocked. The stored counter then
            // makes the lockout window check in the callers refuse further tries.
            if (LogonAttemptsAllowed != 0)
            {
                user.LogonAttempts++;
                // The timestamp is stored in UTC, and the lockout window in the callers is
                // measured from it.
                user.LastLogonAttempt = DateTimeOffset.UtcNow;
                _personRepository.Update(user);

                // Compared after incrementing and saving, so the failure that reaches the limit is
                // itself reported as Blocked.
                if (user.LogonAttempts >= LogonAttemptsAllowed)
                {
                    throw new UserLoginException("[AdvancedSecurityLoginAttemptsBlocked]This user was blocked after several failed attempts.");
                }

                if (user.LogonAttempts == LogonAttemptsAllowed - 1)
                {
                    throw new UserLoginException("[AdvancedSecurityLoginAttemptsCritical]An invalid password or email address was specified, and this user will be blocked at the next failed attempt.");
                }
            }

            throw new AccessDeniedException("[InvalidCredentials]An invalid password or email address was specified.");


        }
        /// <summary>
        /// Logs a test host in on behalf of its assigned user. The password must equal the host's
        /// security token, ignoring case, and the host's department must be active. The session
        /// gets every project of that department, no admin rights and the "host" role.
        /// </summary>
        public UserInfo AuthenticateByHostDetails(int hostId, string password)
        {
            if (hostId <= 0 || string.IsNullOrWhiteSpace(password))
            {
                return null;
            }

            var testHost = _tableTestHostRepository.Get(hostId);
            if (testHost == null) throw new NotFoundException("The Test Host was not found.");
            // ToLower on both sides makes the comparison case-insensitive under the current
            // culture.
            if (password.ToLower() != testHost.SecurityToken.ToString().ToLower())
            {
                throw new AccessDeniedException("Incorrect password.");
            }
            var depts = _deptManager.GetActiveDepts(new[] { testHost.DeptId }).ToList();
            // An empty result from the active-department query is reported to the caller as an
            // expired trial.
            if (!depts.Any()) throw new AccessDeniedException("[TrialExpired]Your trial has expired");
            // A host with no assignee looks up person 0, which then fails as not found.
            var person = _personRepository.Get(testHost.AssigneeUserId ?? 0); // test host must have AssigneeUserId, otherwise nobody logged on behalf of it, and we will fail here
            if (person == null) throw new NotFoundException("The user was not found.");
            if (!person.IsActive) throw new AccessDeniedException("The account is disabled.");

            // The host's department is the only id requested, so the first active id returned is
            // taken as the session department.
            var deptId = depts.First();

            // Projects are not filtered by the person's privileges here; every project in the
            // department is included.
            var allowedProjects = _projectRepository.GetCollection(q => q.DeptId == deptId)
                .Select(p => new ProjectShortInfo()
                {
                    ProjectId = p.Id,
                    DeptId = p.DeptId,
                    ProjectName = p.ProjName
                });

            return new UserInfo(person.Id, person.Email, allowedProjects.ToArray(), false, deptId, null, "host", person.TimeZoneCode);
        }
        /// <summary>
        /// No credential check: it only confirms that the person exists and is active, then scopes
        /// the projects and the admin type to the given department.
        /// </summary>
        public UserInfo AuthenticateByUserIdAndDeptId(int userId, int deptId)
        {
            var person = _personRepository.Get(userId);

            if (person == null) throw new NotFoundException("The user was not found.");

            if (!person.IsActive) throw new AccessDeniedException("The account is disabled.");

            var adminType = _personRepository.IsDeptAdmin(person.Id, deptId);
            return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id, deptId).ToArray(), adminType, deptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
        }

        /// <summary>
        /// A null deptId is passed straight to the repository, which the other methods use to get
        /// projects across all of the person's departments.
        /// </summary>
        public IEnumerable<ProjectShortInfo> GetAllowedProjects(int userId, int? deptId = null)
        {
            return _personPrivsRepository.GetAllowedProjects(userId, deptId);
        }

        /// <summary>
        /// Stores a new password according to the person's department settings. The primary
        /// department's advanced-security setting decides whether history is written first. Whether
        /// the real password or a random placeholder is stored depends on whether any other
        /// department still allows plain login. The logon counter is incremented in every case, and
        /// the person is saved once at the end.
        /// </summary>
        public void SetNewPassword(int userId, string newPassword)
        {
            var person = _personRepository.Get(userId);

            // get list of user's departments
            var userDeptIds = GetAllowedProjects(userId)
                .Select(x => x.DeptId)
                .Where(x => x > 0)
                .Distinct()
                .ToArray();

            // get settings for all depts
            var allPreferencesList = _preferenceManager.GetPreferenceForDepts(userDeptIds).ToList();

            // filter out only prefs from user's primary dept
            var prefs = allPreferencesList.Where(x => x.DeptId == person.PrimaryDeptId).ToList();

            // prefs of the other depts, grouped by dept
            var primaryDeptsPreferences = allPreferencesList.Where(x => x.DeptId != person.PrimaryDeptId).GroupBy(x => x.DeptId).ToList();

            // Directory-authenticated accounts cannot change a local password while AD is enabled
            // in the primary department; this throws a plain Exception.
            if (person.IsADAccount && _preferenceManager.IsAdAuthEnabled(prefs))
            {
                throw new Exception("You cannot change the password while Active Directory is enabled. Please contact your system administrator.");
            }

            // Under advanced security the new password always goes into the history, with the user
            // recorded as the updater, so PasswordChangeRequired stays false afterwards.
            if (_preferenceManager.IsAdvancedSecurityEnabled(prefs))
            {
                _passwordHistoryManager.SpAddPasswordHistory(person.Id, person.Id, newPassword);
                // if at least in single dept Advanced security is disabled - update the password
                // in other previous case advanced security must be enabled in all departments
                if (primaryDeptsPreferences.Any(x => !_preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    person.Password = _encryptStrategy.Encrypt(newPassword);
                }
                else
                {
                    person.Password = _encryptStrategy.Encrypt($"ADVSEC{Guid.NewGuid().ToString()}");
                }
            }
            else
            {
                // Without advanced security in the primary department, the real password is stored
                // when the primary department has any preferences or some other department lacks
                // advanced security. Otherwise the random placeholder is stored.
                if (prefs.Any() || primaryDeptsPreferences.Any(x => !_preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    person.Password = _encryptStrategy.Encrypt(newPassword);
                }
                else
                {
                    person.Password = _encryptStrategy.Encrypt($"ADVSEC{Guid.NewGuid().ToString()}");
                }
                // Departments that do use advanced security compare against the history, so the
                // new password is added there as well.
                if (primaryDeptsPreferences.Any(x => _preferenceManager.IsAdvancedSecurityEnabled(x.ToList())))
                {
                    _passwordHistoryManager.SpAddPasswordHistory(person.Id, person.Id, newPassword);
                }
            }
            // Incremented on every change, not on every logon.
            person.NbrTimesLogon = person.NbrTimesLogon + 1;
            _personRepository.Update(person);
            
        }

        private IEnumerable<PersonPrivs> GetUserPrivs(int userId, int projectId)
        {
            return _personPrivsRepository.GetUserPrivs(userId, projectId);
        }

        /// <summary>
        /// Combines the project privileges with the user's test host entity privileges before
        /// mapping them to role strings. The list may contain the same role twice.
        /// </summary>
        public string[] GetRolesWithTestHost(int userId, int projectId)
        {
            var privs = GetUserPrivs(userId, projectId)
                .Concat(_personPrivsRepository.GetUserEntityPrivs(userId, EntityCode.TestHosts, true));

            return ToRoles(privs).ToArray();
        }

        public void UpdateLastUserActivity(int userId, int deptId, string sessionId)
        {
            _personRepository.UpdateLastUserActivity(userId, deptId, sessionId);
        }

        /// <summary>
        /// Maps each privilege row to lowercase role strings of the form entity-action, one per "Y"
        /// flag. Example: a row for Notes with read and update set to "Y" gives notes-read and
        /// notes-update.
        /// </summary>
        private IEnumerable<string> ToRoles(IEnumerable<PersonPrivs> privs)
        {
            var roles = new List<string>();

            foreach (var roleProjectRight in privs)
            {
                var entity = roleProjectRight.EntityCode.ToLower();

                // When read is not granted, an entity code matching the accessall pattern gets the
                // read role of its accessownonly form instead. Example: defects-accessall becomes
                // defects-accessownonly-read.
                if (roleProjectRight.CanRead == "Y")
                    roles.Add(entity + "-read");
                else if (Regex.IsMatch(entity, @"^*-accessall$"))
                    roles.Add(entity.Replace("accessall", "accessownonly") + "-read");

                // Test hosts always receive the add role, even when CanAdd is not "Y".
                if (roleProjectRight.CanAdd == "Y")
                    roles.Add(entity + "-add");
                else if (entity == EntityCode.TestHosts.ToString().ToLower())
                    // Host can access to API, so Host wait for "add" access to register the device
                    roles.Add(entity + "-add");

                if (roleProjectRight.CanUpdate == "Y")
                    roles.Add(entity + "-update");

                if (roleProjectRight.CanDelete == "Y")
                    roles.Add(entity + "-delete");
            }

            return roles;
        }

        /// <summary>
        /// Every user gets a fixed set of roles for test runs, steps, notes, exploratory tests,
        /// alerts and work hours, whatever privileges they have in the project. The privilege-based
        /// roles are appended after these without removing duplicates.
        /// </summary>
        public string[] GetRoles(int userId, int projectId)
        {
            var privs = GetUserPrivs(userId, projectId);
            var roles = new List<string>()
            {
                "testruns-read",
                "testruns-update",
                "testrunitems-read",
                "testrunitems-update",
                "testrunresults-add",
                "testrunresults-read",
                "testrunresults-update",
                "testrunresults-delete",
                "teststeps-add",
                "teststeps-read",
                "teststeps-update",
                "teststeps-delete",
                "notes-read",
                "notes-add",
                "notes-update",
                "notes-delete",

                "exploratorytests-read",
                "exploratorytests-add",
                "exploratorytests-update",
                "exploratorytests-delete",

                "exploratoryteststeps-read",
                "exploratoryteststeps-add",
                "exploratoryteststeps-update",
                "exploratoryteststeps-delete",

                "exploratorytestresults-read",
                "exploratorytestresults-add",
                "exploratorytestresults-update",
                "exploratorytestresults-delete",

                "listalerts-read",
                "listalerts-add", 
                "listalerts-update", 
                "listalerts-delete",

                "workhours-read",
                "workhours-add",
                "workhours-update",
                "workhours-delete"
            };

            roles.AddRange(ToRoles(privs));

            return roles.ToArray();
        }

        /// <summary>
        /// Builds UserInfo for an existing active user in the primary department without any
        /// credential. A non-positive id returns null, while an unknown or disabled user throws;
        /// skipCache is not read.
        /// </summary>
        public UserInfo GetUserInfo(int userId, bool skipCache = false)
        {
            if (userId <= 0)
            {
                return null;
            }

            var person = _personRepository.GetByUserId(userId);

            if (person == null)
                throw new NotFoundException("The user was not found.");

            if (!person.IsActive)
                throw new AccessDeniedException("The account is disabled.");

            var adminType = _personRepository.IsDeptAdmin(person.Id, person.PrimaryDeptId);
            return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id).ToArray(), adminType, person.PrimaryDeptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
        }

        /// <summary>
        /// The same as GetUserInfo but looked up by email, with a blank email returning null.
        /// </summary>
        public UserInfo GetUserInfoByEmail(string email)
        {
            if (string.IsNullOrWhiteSpace(email))
            {
                return null;
            }

            var person = _personRepository.GetByEmail(email);

            if (person == null)
                throw new NotFoundException("The user was not found.");

            if (!person.IsActive)
                throw new AccessDeniedException("The account is disabled.");

            var adminType = _personRepository.IsDeptAdmin(person.Id, person.PrimaryDeptId);
            return new UserInfo(person.Id, person.Email, GetAllowedProjects(person.Id).ToArray(), adminType, person.PrimaryDeptId, person.PersonName, "user", person.TimeZoneCode, person.FirstName, person.LastName, person.Mi);
        }
    }
}
