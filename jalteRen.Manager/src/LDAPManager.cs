using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Contracts.Business;
using jalteRen.Manager.Contracts;
using jalteRen.Manager.Contracts.Exceptions;
using System;
using System.Collections;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;

namespace jalteRen.Manager
{
    public class LDAPManager : ILDAPManager
    {
        #region Fields
        private readonly ILDAPSettingsProvider _ldapSettingsProvider;
        /// <summary>
        /// Static and shared. The first instance constructed sets it, so logManager arguments to
        /// later constructors are ignored.
        /// </summary>
        private static ILogger _logger;
        #endregion

        #region Constructor
        public LDAPManager(ILDAPSettingsProvider ldapSettingsProvider, ILogManager logManager)
        {
            _ldapSettingsProvider = ldapSettingsProvider;
            if (_logger == null)
            {
                _logger = logManager.GetLogger("LDAP Manager");
            }
        }
        #endregion
        #region ILDAPManager Implementation

        /// <summary>
        /// Returns a list with no null entries, empty when nothing matches. Missing settings and
        /// directory failures surface as ActiveDirectoryException.
        /// </summary>
        public IEnumerable<LDAPPerson> SearchForUsers(string searchValue)
        {
            _logger.Debug("Search for users with value {0}", searchValue);
            var lookupUserName = _ldapSettingsProvider.LookupUserName;
            var lookupPassword = _ldapSettingsProvider.LookupPassword;
            var ldapConnectionUrl = _ldapSettingsProvider.LDAPConnectionUrl;

            _logger.Debug("lookup userName {0}, LDAP url {1}", lookupUserName, ldapConnectionUrl);

            // The call is refused here only when both the lookup name and the password are empty.
            // Either one alone goes on to the directory bind.
            if (string.IsNullOrWhiteSpace(lookupUserName) && string.IsNullOrEmpty(lookupPassword))
            {
                _logger.Error("Lookup name and password are both empty.");

                throw new ActiveDirectoryException(AdExceptionType.BindingFailed);
            }

            if (string.IsNullOrEmpty(ldapConnectionUrl))
            {
                _logger.Error("No ldap connection URL");
                throw new ActiveDirectoryException(AdExceptionType.MissingLdapLookUpAddress);
            }

            _logger.Info("Connecting to LDAP...");

            string queryAttribute = "";
            var userBase = _ldapSettingsProvider.UserBase;

            try
            {

                var authenticationTypes = GetAuthenticationTypes(ldapConnectionUrl);
                ldapConnectionUrl = Regex.Replace(ldapConnectionUrl, "LDAPS://", "LDAP://", RegexOptions.IgnoreCase);

                // The bind path is the URL, a slash, then the user base, so an empty UserBase
                // leaves a trailing slash.
                using (DirectoryEntry root = new DirectoryEntry(String.Format("{0}/{1}", ldapConnectionUrl, userBase), lookupUserName, lookupPassword, authenticationTypes))
                {
                    // Reading Guid forces the binding with the lookup credentials.
                    var nativeObject = root.Guid;

                    _logger.Debug("Root loaded.");

                    queryAttribute = Regex.IsMatch(searchValue, @"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,6}\b", RegexOptions.IgnoreCase) ? "mail" : "anr"; //anr = Ambigous Name Resolution

                    _logger.Debug("query attribute is {0}", queryAttribute);

                    // queryAttribute is always set by the line above, so this only skips the
                    // search when searchValue is empty or whitespace. That case falls through to
                    // the empty list.
                    if (!string.IsNullOrWhiteSpace(queryAttribute) && !string.IsNullOrWhiteSpace(searchValue))
                    {

                        _logger.Debug("Search user by QueryAttribute: ");

                        // The input is escaped before it is placed in the filter, so characters
                        // such as * or ( match literally instead of widening or breaking the
                        // query. The negated useraccountcontrol clause drops entries that match
                        // it.
                        using (DirectorySearcher dSearch = new DirectorySearcher(root, String.Format("(&(objectCategory=User)(objectClass=person)({0}={1})" +
                            "(!useraccountcontrol:1.2.840.113556.1.4.803:=2))", queryAttribute, EscapeLdapFilterValue(searchValue))))
                        {
                            // This using has no braces, so it covers the if block that follows.
                            // The results are disposed when that block ends, including on its
                            // early returns.
                            using (SearchResultCollection results = dSearch.FindAll())

                            if (results.Count > 0)
                            {

                                // An empty or missing group setting turns group filtering off, and
                                // every hit that has a mail value is returned.
                                if (string.IsNullOrEmpty(_ldapSettingsProvider.LDAPSecurityGroup))
                                {
                                    _logger.Debug("No security group specified, return results.");

                                    // ToList runs the mapping now, while the result collection is
                                    // still open. Entries without mail map to null and are
                                    // dropped.
                                    var peopleList = results.Cast<SearchResult>().Select(sr => LDAPPersonFromSearchResult(sr)).Where(lp => lp != null).ToList();

                                    _logger.Debug("{0} users found.", peopleList.Count);

                                    return peopleList;
                                }
                                

                                List<LDAPPerson> filteredLDAPPeople = new List<LDAPPerson>();

                                _logger.Debug("Select only users included in group {0}", _ldapSettingsProvider.LDAPSecurityGroup);

                                foreach (SearchResult sr in results)
                                {
                                    // A memberOf DN matches when it is the configured group's DN
                                    // or its common name is the configured group name.
                                    foreach (string propMemberOf in sr.Properties["memberOf"])
                                    {
                                        _logger.Debug("User is member of {0}", propMemberOf);

                                        // With group setting "Sales", the value
                                        // "CN=Sales,OU=Groups,DC=corp" matches by prefix. A full
                                        // DN setting matches by exact comparison, ignoring case.
                                        // "CN=SalesTeam,OU=Groups" does not match, because the
                                        // comma is required.
                                        if (string.Equals(propMemberOf, _ldapSettingsProvider.LDAPSecurityGroup, StringComparison.OrdinalIgnoreCase) ||
                                            propMemberOf.StartsWith("CN=" + _ldapSettingsProvider.LDAPSecurityGroup + ",", StringComparison.OrdinalIgnoreCase))
                                        {
                                            var person = LDAPPersonFromSearchResult(sr);
                                            
                                            if (person != null)
                                            {
                                                filteredLDAPPeople.Add(person);
                                            }
                                        }
                                    }
                                }

                                // If no hit belongs to the group, the list is empty, the same as a
                                // search with no hits.
                                _logger.Debug("Found {0} users included in group {1}", filteredLDAPPeople.Count, _ldapSettingsProvider.LDAPSecurityGroup);

                                return filteredLDAPPeople;
                            }


                            _logger.Warn("No users found.");
                        }
                    }
                }


                // Reached when searchValue is blank or the search returned no entries.
                return new List<LDAPPerson>();
            }
            catch (COMException exc)
            {
                // Each listed COM error code maps to its own AdExceptionType, and any other code
                // maps to Other. The COMException is kept as the inner exception.
                _logger.Error("Com Exception catched.\n ErrorCode: {0} \nMessage: {1}", exc.ErrorCode, exc.Message);

                switch (exc.ErrorCode)
                {
                    case -2147463168: throw new ActiveDirectoryException(AdExceptionType.InvalidLdapLookUpAddress, exc);
                    case -2147023570: throw new ActiveDirectoryException(AdExceptionType.BindingFailed, exc);
                    case -2147016656: throw new ActiveDirectoryException(AdExceptionType.ObjectMissing, exc);
                    case -2147016646: throw new ActiveDirectoryException(AdExceptionType.DomainBusy, exc);
                    default: throw new ActiveDirectoryException(AdExceptionType.Other, exc);
                }

            }
            catch (Exception exc)
            {
                // Non-COM failures are wrapped as Other. Exceptions thrown from the COMException
                // handler above are not caught again here, because sibling catch clauses only
                // cover the try block.
                _logger.Error("Exception catched.\nMessage: {0}\nTrace: \n{1}", exc.Message, exc.StackTrace);

                throw new ActiveDirectoryException(AdExceptionType.Other, exc);
            }

        }

        private static AuthenticationTypes GetAuthenticationTypes(string ldapConnectionUrl)
        {
            var authenticationTypes = AuthenticationTypes.Secure;
            if (Regex.IsMatch(ldapConnectionUrl, "LDAPS://", RegexOptions.IgnoreCase))
            {
                authenticationTypes |= AuthenticationTypes.SecureSocketsLayer;
            }

            return authenticationTypes;
        }

        /// <summary>
        /// Escapes the characters that carry meaning in an LDAP search filter as a backslash plus
        /// two hex digits, so "a*(b)" becomes "a\2a\28b\29". Every other character is copied
        /// unchanged, and null returns null.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (value == null)
            {
                return null;
            }

            var escaped = new StringBuilder();
            // Each input character is handled once, so the backslashes this method adds are never
            // escaped a second time.
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(c); break;
                }
            }

            return escaped.ToString();
        }

        /// <summary>
        /// Returns null for entries with no mail value so callers can drop them. Other attributes
        /// become "" when they have no value.
        /// </summary>
        private LDAPPerson LDAPPersonFromSearchResult(SearchResult sr)
        {
            if (sr.GetDirectoryEntry().Properties["mail"].Count < 1)
            {
                return null;
            }

            return new LDAPPerson
            {
                Email = sr.GetDirectoryEntry().Properties["mail"].Value == null ? "" : sr.GetDirectoryEntry().Properties["mail"].Value.ToString(),
                UserName = sr.GetDirectoryEntry().Properties["sAMAccountName"].Value == null ? "" : sr.GetDirectoryEntry().Properties["sAMAccountName"].Value.ToString(),
                FirstName = sr.GetDirectoryEntry().Properties["givenName"].Value == null ? "" : sr.GetDirectoryEntry().Properties["givenName"].Value.ToString(),
                LastName = sr.GetDirectoryEntry().Properties["sn"].Value == null ? "" : sr.GetDirectoryEntry().Properties["sn"].Value.ToString(),
                Mi = sr.GetDirectoryEntry().Properties["initials"].Value == null ? "" : sr.GetDirectoryEntry().Properties["initials"].Value.ToString()
            };
        }

        /// <summary>
        /// Returns true only when a bind as username with password succeeds. The two credential
        /// codes listed below give false, while address and directory problems throw
        /// ActiveDirectoryException.
        /// </summary>
        public bool AuthenticateUser(string username, string password)
        {
            _logger.Debug("Authenticating user with login {0}", username);

            _logger.Info("Connecting to LDAP...");

            var ldapConnectionUrl = _ldapSettingsProvider.LDAPConnectionUrl;
            var userBase = _ldapSettingsProvider.UserBase;

            

            // Both empty is treated as a binding error. An empty password alone returns false, so
            // no bind is ever tried with an empty password.
            if (string.IsNullOrWhiteSpace(username) && string.IsNullOrEmpty(password))
            {
                throw new ActiveDirectoryException(AdExceptionType.BindingFailed);
            }

            if (string.IsNullOrEmpty(password))
            {
                return false;
            }

            try
            {
                var authenticationTypes = GetAuthenticationTypes(ldapConnectionUrl);
                ldapConnectionUrl = Regex.Replace(ldapConnectionUrl, "LDAPS://", "LDAP://", RegexOptions.IgnoreCase);

                // The bind path and flags are built exactly as in SearchForUsers, but with the
                // caller's credentials instead of the lookup account.
                DirectoryEntry root = new DirectoryEntry(String.Format("{0}/{1}", ldapConnectionUrl, userBase), username, password, authenticationTypes);

                // Using NativeObject forces the activation of LDAP Server credentials.
                var nativeObject = root.NativeObject;

                // Reaching this line means the bind succeeded. Nothing else about the account is
                // checked here.
                _logger.Info("User authenticated.");

                return true;
            }
            catch (COMException exc)
            {

                _logger.Error("Authentication failed.\n ErrorCode: {0} \nMessage: {1}", exc.ErrorCode, exc.Message);


                switch (exc.ErrorCode)
                {
                    case -2147463168: throw new ActiveDirectoryException(AdExceptionType.InvalidLdapLookUpAddress, exc);

                    // These two codes return false instead of throwing. -2147016689 is handled
                    // only in this method, and the remaining codes throw as in SearchForUsers.
                    case -2147023570:
                    case -2147016689:
                        return false;

                    case -2147016656: throw new ActiveDirectoryException(AdExceptionType.ObjectMissing, exc);
                    case -2147016646: throw new ActiveDirectoryException(AdExceptionType.DomainBusy, exc);
                    default: throw new ActiveDirectoryException(AdExceptionType.Other, exc);
                }
            }
            catch (Exception exc)
            {
                _logger.Error("Exception raised. \n Message: {0}\nTrace: {1}", exc.Message, exc.StackTrace);

                throw new ActiveDirectoryException(AdExceptionType.Other, exc);
            }

        }

        #endregion

    }
}
