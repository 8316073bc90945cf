using ZALNETIA.Common.Domain;
using System.Collections.Generic;
using ZALNETIA.Common;

namespace ZALNETIA.Core.Contracts.Business.legacy
{
    /// <summary>
    /// LDAP or AD checks that return an int status with a log message. Connection and lookup
    /// settings are passed on each call.
    /// </summary>
    public interface IActiveDirectoryAuthProvider
    {
        /// <summary>
        /// Checks the existing.
        /// </summary>
        /// <param name="ldapConnectionUrl">The LDAP connection URL.</param>
        /// <param name="userBase">The user base.</param>
        /// <param name="lookupUserName">Name of the lookup user.</param>
        /// <param name="lookupUserPassword">The lookup user password.</param>
        /// <param name="queryAttribute">The attribute to find.</param>
        /// <param name="email">The email.</param>
        /// <param name="adSearchValue">The AD search value </param>
        /// <param name="logMessage">The log message.</param>
        /// <returns></returns>
        int CheckExisting(string ldapConnectionUrl, string userBase,
            string lookupUserName, string lookupUserPassword, string queryAttribute,
            string email,
            string adSearchValue,
            out string logMessage);


        /// <summary>
        /// Checks the authentication.
        /// </summary>
        /// <param name="ldapConnectionUrl">ldap://server.domain</param>
        /// <param name="userBase">A "DC=...,DC=... or OU=" or CN=" base it will search from</param>
        /// <param name="lookupUserName">FQDN username - null for anonymous access</param>
        /// <param name="lookupUserPassword">Password for "bind" search credentials - null for anonymous access</param>
        /// <param name="email">Email Address to check for - used to search with "mail" monemic</param>
        /// <param name="password">Password to authenticate with</param>
        /// <param name="queryAttribute">The attribute to find.</param>
        /// <param name="adSearchValue">The AD search value </param>
        /// <param name="logMessage">The log message.</param>
        /// <returns></returns>
        /// <remarks>If authentication fails, client code can look at the folowing two read only properties
        /// that <see cref="GetLastError"/> will report.
        /// <para>1 - StackTrace</para>
        /// <para>2 - Message</para>
        /// </remarks>
        int CheckAuthenticationData(string ldapConnectionUrl, string userBase,
            string lookupUserName, string lookupUserPassword, string queryAttribute,
            string email,
            string password,
            string adSearchValue,
            out string logMessage);

        /// <summary>
        /// Gets the value from AD by property name.
        /// </summary>
        /// <param name="ldapConnectionUrl">The LDAP connection URL.</param>
        /// <param name="userBase">The user base.</param>
        /// <param name="lookupUserName">Name of the lookup user.</param>
        /// <param name="lookupUserPassword">The lookup user password.</param>
        /// <param name="queryAttribute">The attribute to find.</param>
        /// <param name="email">The email.</param>
        /// <param name="adSearchValue">The AD search value </param>
        /// <param name="attributeName">Name of the attribute.</param>
        /// <param name="attributeValue">The attribute value.</param>
        /// <param name="logMessage">The log message.</param>
        /// <returns></returns>
        int GetAttributeValue(string ldapConnectionUrl, string userBase,
            string lookupUserName, string lookupUserPassword, string queryAttribute,
            string email,
            string adSearchValue,
            string attributeName, out string attributeValue, out string logMessage);
        
        /// <summary>
        /// Gets the last error.
        /// Once last error got, <see cref="CheckAuthenticationData"/> will throw exception
        /// when it tries to return false</summary>
        /// <param name="stackTrace">The stack trace.</param>
        /// <param name="message">The message.</param>
        void GetLastError(out string stackTrace, out string message);

        /// <summary>
        /// Searches the directory with a parameter object, not separate connection arguments.
        /// </summary>
        List<LDAPPerson> SearchForUsers(LdapParameters ldapParameters, string searchValue);
    }
}
