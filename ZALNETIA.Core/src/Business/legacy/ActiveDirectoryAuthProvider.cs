/*
 * Checks users against an Active Directory server through System.DirectoryServices: whether a user
 * exists, whether a password is valid, what one attribute holds, and which people match a search.
 * The three check methods share GetDirectoryEntry, which binds with lookup credentials and finds
 * the user by a query attribute or by email. They turn any ActiveDirectoryException into its
 * integer code, with 0 meaning success, and return a log text. They also store the exception so
 * that a later GetLastError call can report it. SearchForUsers does not use that stored state; it
 * logs through ILogger and throws instead of returning codes.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Text.RegularExpressions;
using ZALNETIA.Common;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain;
using ZALNETIA.Core.Business.legacy.Constants;
using ZALNETIA.Core.Business.legacy.Exceptions;
using ZALNETIA.Core.Contracts.Business.legacy;

namespace ZALNETIA.Core.Business.legacy
{
    /// <summary>
    /// One instance holds the last failure of any check call, so calls that share an instance share
    /// what GetLastError reports.
    /// </summary>
    public class ActiveDirectoryAuthProvider : IActiveDirectoryAuthProvider
    {
        /// <summary>
        /// Set only by SetLastError from the three check methods; a later successful call does not
        /// clear it, and SearchForUsers never sets it.
        /// </summary>
        private ActiveDirectoryException _lastError;
        private readonly ILogger _logger;

        public ActiveDirectoryAuthProvider(ILogManager logManager)
        {
            _logger = logManager.GetLogger("ActiveDirectoryAuthProvider");
        }

        /// <summary>
        /// Returns 0 when GetDirectoryEntry yields an entry, otherwise the exception's Code; the
        /// entry is only located and disposed here, never read.
        /// </summary>
        public int CheckExisting(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword,
            string queryAttribute, string email, string adSearchValue, out string logMessage)
        {
            // Starts empty so that, if GetDirectoryEntry throws before writing its log, the catch
            // falls back to the exception message.
            string tmpLogMessage = "";
            try
            {
                using (DirectoryEntry directoryEntry = GetDirectoryEntry(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue, out tmpLogMessage)) {
                    if (directoryEntry == null)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.USERNOTFOUND);
                    }
                    logMessage = tmpLogMessage;
                    return 0;
                }
            }
            catch (ActiveDirectoryException ade)
            {
                SetLastError(ade);
                // Prefers the step-by-step connection log, such as "Connect to LDAP: success.
                // Search user by email: fail.", over the bare exception message.
                logMessage = string.IsNullOrEmpty(tmpLogMessage) ? ade.Message : tmpLogMessage;
                return ade.Code;
            }
        }

        /// <summary>
        /// Returns an entry the caller must dispose, or null when a search ran and found nobody;
        /// failures leave as ActiveDirectoryException, with logMessage set on every path through
        /// the try block.
        /// </summary>
        private DirectoryEntry GetDirectoryEntry(string ldapConnectionUrl, string userBase, 
            string lookupUserName, string lookupUserPassword, string queryAttribute,
            string email, string adSearchValue, out string logMessage)
        {
            // Rejects the call only when both the name and the password are empty; either one
            // alone passes on to the bind.
            if(String.IsNullOrWhiteSpace(lookupUserName) && String.IsNullOrEmpty(lookupUserPassword))
            {
                throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLOOKUPPARAMETRES);
            }

            if (String.IsNullOrEmpty(ldapConnectionUrl))
            {
                throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLDAPCONNECTIONURL);
            }

            var stringBuilder = new StringBuilder();
            stringBuilder.Append("Connect to LDAP: ");
            try
            {
                // Read before the rewrite below, because the rewrite removes the LDAPS scheme that
                // decides the SSL flag.
                var authenticationTypes = GetAuthenticationTypes(ldapConnectionUrl);
                ldapConnectionUrl = Regex.Replace(ldapConnectionUrl, "LDAPS://", "LDAP://",
                    RegexOptions.IgnoreCase);

                // With no search criteria at all, the base entry is returned without being bound;
                // the second validation step in CheckAuthenticationData depends on this and forces
                // the bind itself.
                if (String.IsNullOrWhiteSpace(queryAttribute) && String.IsNullOrWhiteSpace(adSearchValue) &&
                    String.IsNullOrWhiteSpace(email))
                {
                    var result = new DirectoryEntry(String.Format("{0}/{1}", ldapConnectionUrl, userBase),
                        lookupUserName, lookupUserPassword, authenticationTypes);
                    stringBuilder.AppendLine("success.");
                    logMessage = stringBuilder.ToString();
                    return result;
                }
                // This entry is only the search root and is disposed at the end of the block; a
                // found user is returned as a separate entry.
                using (var directoryEntry = new DirectoryEntry(String.Format("{0}/{1}", ldapConnectionUrl, userBase),
                    lookupUserName, lookupUserPassword, authenticationTypes))
                {
                    // Reading Name forces DirectoryEntry to bind, so bad credentials or an
                    // unreachable server fail here as a COMException rather than during the
                    // search.
                    var nativeObject = directoryEntry.Name;
                    stringBuilder.AppendLine("success.");
                    // The query attribute search runs first; when it finds nothing, control falls
                    // through to the email search if an email was given.
                    if (!String.IsNullOrWhiteSpace(queryAttribute) && !String.IsNullOrWhiteSpace(adSearchValue))
                    {
                        stringBuilder.Append("Search user by QueryAttribute: ");
                        // The filter also excludes accounts matched by a bitwise-AND rule on
                        // userAccountControl with value 2, the Active Directory disabled-account
                        // bit. The value is escaped so that input such as "a*" cannot act as a
                        // wildcard.
                        using (var searcher = new DirectorySearcher(directoryEntry,
                            String.Format(
                                "(&(objectCategory=User)(objectClass=person)({0}={1})(!(useraccountcontrol:1.2.840.113556.1.4.803:=2)))",
                                queryAttribute, EscapeLdapFilterValue(adSearchValue))))
                        {
                            using (var results = searcher.FindAll())
                            if (results.Count > 0)
                            {
                                stringBuilder.AppendLine("success.");
                                logMessage = stringBuilder.ToString();
                                // Only the first match is used when several users share the value.
                                // The new entry reuses the lookup credentials and authentication
                                // types.
                                return new DirectoryEntry(results[0].Path, lookupUserName, lookupUserPassword, authenticationTypes);
                            }
                            stringBuilder.AppendLine("fail.");
                        }
                    }
                    // Searches the mail attribute with the same filter shape.
                    if (!String.IsNullOrWhiteSpace(email))
                    {
                        stringBuilder.Append("Search user by email: ");
                        using (var searcher = new DirectorySearcher(directoryEntry,
                            String.Format(
                                "(&(objectCategory=User)(objectClass=person)({0}={1})(!(useraccountcontrol:1.2.840.113556.1.4.803:=2)))",
                                "mail", EscapeLdapFilterValue(email))))
                        {
                            using (var results = searcher.FindAll())
                            if (results.Count > 0)
                            {
                                stringBuilder.AppendLine("success.");
                                logMessage = stringBuilder.ToString();
                                return new DirectoryEntry(results[0].Path, lookupUserName, lookupUserPassword, authenticationTypes);
                            }
                            stringBuilder.AppendLine("fail.");
                        }
                    }
                }
                // Reached when the criteria did not allow a search, or when every search failed;
                // the callers turn null into USERNOTFOUND.
                logMessage = stringBuilder.ToString();
                return null;
            }
            catch (COMException ce)
            {
                // DirectoryServicesCOMException derives from COMException, so bind and search
                // failures all land here and end the log with "fail.".
                stringBuilder.AppendLine("fail.");
                logMessage = stringBuilder.ToString();
                // Only these listed codes get specific exception codes; any other COM error
                // becomes OTHER, with the original kept as the inner exception.
                switch (ce.ErrorCode)
                {
                    case -2147023570: throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLOOKUPPARAMETRES, ce);
                    case -2147016646: throw new ActiveDirectoryException(ActiveDirectoryException.NOSERVERRESPONSE, ce);
                    case -2147016656: throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDUSERBASE, ce);
                    case -2147463168: throw new ActiveDirectoryException(ActiveDirectoryException.UNKNOWNSERVERERROR, ce); //a.k.a. 0x80005000 E_ADS_BAD_PATHNAME
                    default: throw new ActiveDirectoryException(ActiveDirectoryException.OTHER, ce);
                }
            }
            catch (Exception ex)
            {
                // No "fail." is appended here, so the log ends at the step that was running.
                logMessage = stringBuilder.ToString();
                throw new ActiveDirectoryException(ActiveDirectoryException.OTHER, ex);
            }
        }

        /// <summary>
        /// The path always takes the LDAP scheme; a secure LDAPS URL keeps TLS through the SSL
        /// authentication type.
        /// </summary>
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
        /// Escapes the characters that have meaning in an LDAP filter as a backslash plus two hex
        /// digits, so "a*(b)" becomes "a\2a\28b\29"; null or empty input is returned unchanged.
        /// </summary>
        private static string EscapeLdapFilterValue(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            var escaped = new StringBuilder();
            foreach (var ch in value)
            {
                switch (ch)
                {
                    case '\\': escaped.Append(@"\5c"); break;
                    case '*': escaped.Append(@"\2a"); break;
                    case '(': escaped.Append(@"\28"); break;
                    case ')': escaped.Append(@"\29"); break;
                    case '\0': escaped.Append(@"\00"); break;
                    default: escaped.Append(ch); break;
                }
            }
            return escaped.ToString();
        }

        private void SetLastError(ActiveDirectoryException adException)
        {
            _lastError = adException;
        }

        /// <summary>
        /// Validates in two binds: the lookup account first finds the user and checks the account
        /// flags, then a second bind uses the found sAMAccountName with the supplied password.
        /// Returns 0 on success, otherwise the exception's Code.
        /// </summary>
        public int CheckAuthenticationData(string ldapConnectionUrl, string userBase, string lookupUserName,
            string lookupUserPassword, string queryAttribute, string email, string password, string adSearchValue, out string logMessage)
        {
            string tmpLogMessage = "";
            try
            {
                using (DirectoryEntry directoryEntry = GetDirectoryEntry(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue,
                    out tmpLogMessage))
                {
                    if (directoryEntry == null)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.USERNOTFOUND);
                    }

                    int userAccountControlValue;
                    try
                    {
                        // Convert.ToInt32 turns a missing (null) value into 0, so PROPERTYNOTFOUND
                        // only arises when the value cannot be converted.
                        userAccountControlValue = Convert.ToInt32(directoryEntry.Properties["userAccountControl"].Value);
                    }
                    catch (Exception ex)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.PROPERTYNOTFOUND, ex);
                    }
                    // Both flag checks run before the password is tried, so a disabled or expired
                    // account reports that state even when the password is wrong.
                    if ((userAccountControlValue & UserAccountControlFlags.ACCOUNTDISABLE) > 0)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.USERDISABLED);
                    }
                    if ((userAccountControlValue & UserAccountControlFlags.PASSWORD_EXPIRED) > 0)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.PASSWORDEXPIRED);
                    }

                    // Starts from the lookup log, so the returned text shows both the search steps
                    // and the validation step.
                    var stringBuilder = new StringBuilder(tmpLogMessage).AppendLine();
                    stringBuilder.Append("Validate credentials: ");
                    try
                    {
                        var sAMAccountName = directoryEntry.Properties["sAMAccountName"].Value.ToString();
                        // Empty search arguments take the no-search branch of GetDirectoryEntry,
                        // which returns an unbound entry. The call also overwrites tmpLogMessage
                        // with its own connection log.
                        using (var entry = GetDirectoryEntry(ldapConnectionUrl, userBase, sAMAccountName, password, "", "", "", out tmpLogMessage))
                        {
                            // This is the actual password test: binding as the user happens on
                            // this read, and a rejected bind throws DirectoryServicesCOMException.
                            var nativeObject = entry.Name;
                            stringBuilder.AppendLine("success");
                            logMessage = stringBuilder.ToString();
                            return 0;
                        }
                    }
                    catch (DirectoryServicesCOMException)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDPASSWORD);
                    }
                    catch (Exception ex)
                    {
                        stringBuilder.AppendLine("fail.");
                        tmpLogMessage = stringBuilder.ToString();
                        throw new ActiveDirectoryException(ActiveDirectoryException.OTHER, ex);
                    }
                }
            }
            catch (ActiveDirectoryException ade)
            {
                SetLastError(ade);
                logMessage = string.IsNullOrEmpty(tmpLogMessage) ? ade.Message : tmpLogMessage;
                return ade.Code;
            }
        }

        /// <summary>
        /// Finds the user as the other checks do, then returns one attribute as a string. On
        /// failure attributeValue is null and the exception's Code is returned.
        /// </summary>
        public int GetAttributeValue(string ldapConnectionUrl, string userBase, string lookupUserName, string lookupUserPassword,
            string queryAttribute, string email, string adSearchValue, string attributeName, out string attributeValue, out string logMessage)
        {
            string tmpLogMessage = "";
            try
            {
                using (DirectoryEntry directoryEntry = GetDirectoryEntry(ldapConnectionUrl, userBase, lookupUserName, lookupUserPassword, queryAttribute, email, adSearchValue,
                    out tmpLogMessage))
                {
                    if (directoryEntry == null)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.USERNOTFOUND);
                    }
                    try
                    {
                        // A missing attribute has a null Value, so ToString throws and the catch
                        // reports PROPERTYNOTFOUND.
                        attributeValue = directoryEntry.Properties[attributeName].Value.ToString();
                        logMessage = tmpLogMessage;
                        return 0;
                    }
                    catch (Exception ex)
                    {
                        throw new ActiveDirectoryException(ActiveDirectoryException.PROPERTYNOTFOUND, ex);
                    }
                }
            }
            catch (ActiveDirectoryException ade)
            {
                SetLastError(ade);
                logMessage = string.IsNullOrEmpty(tmpLogMessage) ? ade.Message : tmpLogMessage;
                attributeValue = null;
                return ade.Code;
            }
        }

        /// <summary>
        /// Returns empty strings when no failure has been stored yet. Otherwise it returns the
        /// stored exception's message followed by one line per inner exception, each prefixed with
        /// its type name.
        /// </summary>
        public void GetLastError(out string stackTrace, out string message)
        {
            string stTrace = "";
            string msg = "";
            if (_lastError != null)
            {
                stTrace = _lastError.StackTrace;
                var stbuilder = new StringBuilder();
                stbuilder.AppendFormat("/***/ {0}", _lastError.Message).AppendLine();
                for (Exception exception = _lastError.InnerException; exception != null; exception = exception.InnerException)
                {
                    stbuilder.AppendFormat("/***/ {0}: {1}", exception.GetType().FullName, exception.Message).AppendLine();
                }
                msg = stbuilder.ToString();
            }
            stackTrace = stTrace;
            message = msg;
        }

        /// <summary>
        /// Connects with the lookup credentials from ldapParameters and returns matching people;
        /// the result is empty when nothing matches. Failures are logged and thrown as
        /// ActiveDirectoryException rather than stored for GetLastError.
        /// </summary>
        public List<LDAPPerson> SearchForUsers(LdapParameters ldapParameters, string searchValue)
        {
            _logger.Debug("Search for users with value {0}", searchValue);

            var lookupUserName = ldapParameters.LookupUsername;
            var lookupUserPassword = ldapParameters.LookupPassword;
            var ldapConnectionUrl = ldapParameters.ConnectionUrl;

            _logger.Debug("lookup userName {0}, LDAP url {1}", lookupUserName, ldapConnectionUrl);

            // Applies the same rule as GetDirectoryEntry: the call is rejected only when both
            // lookup values are empty.
            if (String.IsNullOrWhiteSpace(lookupUserName) && String.IsNullOrEmpty(lookupUserPassword))
            {
                _logger.Error("Lookup name and password are both empty.");
                throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLOOKUPPARAMETRES);
            }

            if (String.IsNullOrEmpty(ldapConnectionUrl))
            {
                _logger.Error("No ldap connection URL");
                throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLDAPCONNECTIONURL);
            }
            _logger.Info("Connecting to LDAP...");

            var userQuertAttribute = "";
            var userBase = ldapParameters.UserBase;

            try
            {
                var authenticationTypes = GetAuthenticationTypes(ldapConnectionUrl);
                ldapConnectionUrl = Regex.Replace(ldapConnectionUrl, "LDAPS://", "LDAP://",
                    RegexOptions.IgnoreCase);

                using (var directoryEntry = new DirectoryEntry(String.Format("{0}/{1}", ldapConnectionUrl, userBase),
                    lookupUserName, lookupUserPassword, authenticationTypes))
                {
                    // Reading Guid forces the bind, so connection and credential errors surface
                    // here, before the search is built.
                    var nativeObject = directoryEntry.Guid;

                    _logger.Debug("Root loaded.");

                    bool isEmail = Regex.IsMatch(searchValue, @"\b[A-Z0-9._%+-]+@[A-Z0-9.-]+\.[A-Z]{2,6}\b",
                        RegexOptions.IgnoreCase);
                    userQuertAttribute = isEmail ? "mail" : "anr";

                    _logger.Debug("query attribute is {0}", userQuertAttribute);

                    // The attribute is always set by the line above, so this test only skips blank
                    // search values, which yield an empty list.
                    if (!String.IsNullOrWhiteSpace(userQuertAttribute) && !String.IsNullOrWhiteSpace(searchValue))
                    {
                        _logger.Debug("Search user by QueryAttribute: ");
                        using (var searcher = new DirectorySearcher(directoryEntry,
                            String.Format(
                                "(&(objectCategory=User)(objectClass=person)({0}={1})(!useraccountcontrol:1.2.840.113556.1.4.803:=2))",
                                userQuertAttribute, EscapeLdapFilterValue(searchValue))))
                        {
                            using (var results = searcher.FindAll())
                            if (results.Count > 0)
                            {
                                // Every match is returned, unlike the lookup path, which takes
                                // only the first; entries without a mail value map to null and are
                                // dropped.
                                var users = results.Cast<SearchResult>()
                                    .Select(LDAPPersonFromSearchResult)
                                    .Where(lp => lp != null)
                                    .ToList();
                                _logger.Debug("{0} users found.", users.Count);
                                return users;
                            }
                            _logger.Warn("No users found.");
                        }
                    }
                }
                return new List<LDAPPerson>();
            }
            catch (COMException ce)
            {
                _logger.Error("Com Exception catched.\n ErrorCode: {0} \nMessage: {1}", ce.ErrorCode, ce.Message);
                switch (ce.ErrorCode)
                {
                    case -2147023570:
                        throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDLOOKUPPARAMETRES, ce);
                    case -2147016646:
                        throw new ActiveDirectoryException(ActiveDirectoryException.NOSERVERRESPONSE, ce);
                    case -2147016656:
                        throw new ActiveDirectoryException(ActiveDirectoryException.INVALIDUSERBASE, ce);
                    case -2147463168:
                        throw new ActiveDirectoryException(ActiveDirectoryException.UNKNOWNSERVERERROR, ce);
                        //a.k.a. 0x80005000 E_ADS_BAD_PATHNAME
                    default:
                        throw new ActiveDirectoryException(ActiveDirectoryException.OTHER, ce);
                }
            }
            catch (Exception ex)
            {
                // Catches everything else, including the ArgumentNullException from a null search
                // value, and wraps it as OTHER.
                _logger.Error("Exception catched.\nMessage: {0}\nTrace: \n{1}", ex.Message, ex.StackTrace);
                throw new ActiveDirectoryException(ActiveDirectoryException.OTHER, ex);
            }
        }

        /// <summary>
        /// Returns null for entries without a mail attribute so that the caller can filter them
        /// out; any other missing attribute becomes an empty string.
        /// </summary>
        private LDAPPerson LDAPPersonFromSearchResult(SearchResult sr)
        {
            var de = sr.GetDirectoryEntry();
            return de.Properties["mail"].Count < 1
                ? null
                : new LDAPPerson 
                    {
                        Email = de.Properties["mail"].Value?.ToString() ?? string.Empty,
                        UserName = de.Properties["sAMAccountName"].Value?.ToString() ?? string.Empty,
                        FirstName = de.Properties["givenName"].Value?.ToString() ?? string.Empty,
                        LastName = de.Properties["sn"].Value?.ToString() ?? string.Empty,
                        Mi = de.Properties["initials"].Value?.ToString() ?? string.Empty,
                    };
        }

    }
}
