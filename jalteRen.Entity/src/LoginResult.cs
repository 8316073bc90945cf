/*
 * Pairs an LDAPLoginResult status with a RedirectUrl string for one login attempt.
 */
using jalteRen.Entity.Constants;

namespace jalteRen.Entity
{
    public class LoginResult
    {
        /// <summary>
        /// Synonym names share values, so Status can't tell Success from Account_Passed.
        /// </summary>
        public LDAPLoginResult Status { get; set; }
        public string RedirectUrl { get; set; }
    }
}
