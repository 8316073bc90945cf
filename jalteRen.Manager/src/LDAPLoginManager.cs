/*
 * Turns an LDAP username and password into a login link for the matching local person account.
 * Login finds the directory entry through ILDAPManager and authenticates against it. It then looks
 * up the local person by the directory email, checks department membership and the active flag,
 * and converts the account to a directory-backed one if needed. Finally it issues a recovery
 * ticket whose token is formatted into the configured redirect URL. Each outcome is reported as a
 * LoginResult status, and any exception thrown along the way becomes ServerError.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Contracts.Business;
using ZALNETIA.Core.Contracts.Manager;
using jalteRen.Entity;
using jalteRen.Manager.Contracts;
using System;
using System.Linq;
using jalteRen.Entity.Constants;
using IAddNewUserHelper = jalteRen.Manager.Contracts.IAddNewUserHelper;

namespace jalteRen.Manager
{
    public class LDAPLoginManager : ILDAPLoginManager
    {

        #region Fields
        private readonly ILDAPManager _ldapManager;
        private readonly IPersonManager _personManager;
        private readonly IRecoveryTicketManager _recoveryTicketManager;
        private readonly ILDAPSettingsProvider _ldapSettingsProvider;
        private readonly IAddNewUserHelper _addNewUserHelper;
        private readonly IPasswordGenerator _passwordGenerator;
        private readonly IPasswordHistoryManager _passwordHistoryManager;

        /// <summary>
        /// Static and shared by every instance. The first instance constructed sets it, and later
        /// instances reuse it without asking their logManager.
        /// </summary>
        private static ILogger _logger;

        #endregion

        #region Constructor
        public LDAPLoginManager(ILDAPManager ldapManager, IPersonManager personManager, IRecoveryTicketManager recoveryTicketManager, ILDAPSettingsProvider ldapSettingsProvider, IAddNewUserHelper addNewUserHelper, IPasswordGenerator passwordGenerator, IPasswordHistoryManager passwordHistoryManager, ZALNETIA.Common.Contracts.ILogManager logManager)
        {
            _ldapManager = ldapManager;
            _personManager = personManager;
            _recoveryTicketManager = recoveryTicketManager;
            _ldapSettingsProvider = ldapSettingsProvider;
            _addNewUserHelper = addNewUserHelper;
            _passwordGenerator = passwordGenerator;
            _passwordHistoryManager = passwordHistoryManager;
            if (_logger == null)
            {
                _logger = logManager.GetLogger("Login Manager");
            }
        }
        #endregion
        #region ILDAPLoginManager Implementation

        /// <summary>
        /// Runs its checks in a fixed order and returns the status of the first one that fails:
        /// directory match, directory bind, local person, department, active flag, ticket creation.
        /// </summary>
        public LoginResult Login(string username, string password)
        {
            try
            {
                _logger.Info("Searching for user in LDAP by search value {0}.", username);
                var users = _ldapManager.SearchForUsers(username);
                if (users == null || !users.Any())
                {
                    _logger.Warn("No users found");
                    return new LoginResult
                    {
                        Status = LDAPLoginResult.InvalidCredentials
                    };
                }

                // When the search returns several entries, only the first is used. The entry's
                // UserName, not the raw input, is what gets authenticated, so a login typed as an
                // email address still binds by account name.
                var user = users.First();
                var userName = user.UserName;

                _logger.Info("User with login {0} found, authenticating.", userName);
                if (!_ldapManager.AuthenticateUser(userName, password))
                {
                    _logger.Warn("Authentication failed");
                    return new LoginResult { Status = LDAPLoginResult.InvalidCredentials };
                }

                _logger.Info("Looking for user with email {0} in ZALNETIA.", user.Email);

                // The directory account is linked to the local person by email address alone.
                var person = _personManager.GetByEmail(user.Email);

                if (person == null)
                {
                    if (!_ldapSettingsProvider.ShouldCreateNewUser)
                    {
                        _logger.Info("No user found and creating of users is disabled.");
                        return new LoginResult { Status = LDAPLoginResult.UserIsMissing };
                    } 

                    _logger.Info("No user found, creating new.");
					throw new NotImplementedException("_addNewUserHelper.AddNewUserToZALNETIA");
                }

                _logger.Debug("User in ZALNETIA found, reviewing allowed depts.");
                var ownerDeptId = _ldapSettingsProvider.DeptId;
                // The person manager is cast to IToManyRelation<Dept> to read the person's
                // departments. If the implementation lacks that interface the cast throws, and the
                // outer catch turns that into ServerError.
                var depts = ((IToManyRelation<Dept>)_personManager).GetRelatedEntitiesById(person.Id);
                if (!depts.Any())
                {
                    _logger.Error("No depts for user {0}.", user.Email);
                    return new LoginResult { Status = LDAPLoginResult.UnexpectedError };
                }

                // The person must belong to exactly one department, and it must be the configured
                // DeptId. With DeptId 5, depts {5} passes, {5, 7} is denied even though it
                // contains 5, and {7} is denied.
                if (depts.Count() > 1)
                {
                    _logger.Warn("User {0} has access to more then one dept.", user.Email);
                    return new LoginResult { Status = LDAPLoginResult.AccessDenied };
                }

                if (!depts.Any(dpt => dpt.Id == ownerDeptId))
                {
                    _logger.Warn("User {1} doesn't have access to dept {0}", ownerDeptId, user.Email);
                    return new LoginResult { Status = LDAPLoginResult.AccessDenied };
                }

                _logger.Debug("Checking if user is disabled or not.");

                if (!person.IsActive)
                {
                    _logger.Warn("User {0} is disabled.", user.Email);
                    return new LoginResult { Status = LDAPLoginResult.UserAccountDeleted };
                }

                _logger.Debug("Check if user {0} is ADUser", user.Email);
                // Converting to a directory account sets the search value to the directory email
                // and stores a generated password. The person is saved before its password history
                // is removed.
                if (!person.IsADAccount)
                {
                    _logger.Info("User {0} is not ADUser, fixing.", user.Email);
                    person.IsADAccount = true;
                    person.ADSearchValue = user.Email;
                    person.Password = _passwordGenerator.GeneratePassword();
                    _personManager.Update(person);

                    _logger.Debug("Removing records from PasswordHistory, if any.");
                    _passwordHistoryManager.RemovePasswordHistoryForUser(person);
                }

                _logger.Debug("Creating token for email {0}", user.Email);
                // A null ticket is reported as UnexpectedError, while a thrown exception is
                // reported as ServerError.
                RecoveryTicket token = _recoveryTicketManager.AddTokenForEmail(user.Email);

                if (token == null)
                {
                    _logger.Error("Token could not be created.");
                    return new LoginResult { Status = LDAPLoginResult.UnexpectedError };
                }

                // The template's {0} placeholder receives the token: template "/sso?ticket={0}"
                // with token "abc" gives "/sso?ticket=abc". A null template makes string.Format
                // throw, which ends as ServerError.
                string redirectUrl = string.Format(_ldapSettingsProvider.RedirectUrlTemplate, token.Token);
                _logger.Info("Login link created for {0}.", user.Email);

                return new LoginResult { Status = LDAPLoginResult.Account_Passed, RedirectUrl = redirectUrl };

            }
            catch (Exception exc)
            {
                // Only the message and stack trace are logged. The exception is not rethrown, so
                // the caller sees only ServerError.
                _logger.Fatal("Exception was thrown during login process.\nMessage:{0}\nTrace:\n{1}", exc.Message, exc.StackTrace);

                return new LoginResult { Status = LDAPLoginResult.ServerError };
            }
        }




        #endregion





    }
}
