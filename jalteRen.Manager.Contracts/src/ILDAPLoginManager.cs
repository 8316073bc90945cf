/*
 * Contracts for logging in against a directory and for searching and authenticating directory
 * users.
 */
using jalteRen.Entity;
using ZALNETIA.Common.Domain;
using System.Collections.Generic;

namespace jalteRen.Manager.Contracts
{
    public interface ILDAPLoginManager
    {

        LoginResult Login(string username, string password);
    }
    public interface ILDAPManager
    {
        IEnumerable<LDAPPerson> SearchForUsers(string searchValue);

        /// <summary>
        /// Reports success as a plain bool, unlike Login, which returns a LoginResult.
        /// </summary>
        bool AuthenticateUser(string username, string password);
    }

}
