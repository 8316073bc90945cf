/*
 * Severity labels as strings. The digit prefix makes an ordinal sort put Info, Warn, Error and
 * Fatal in that order.
 */
namespace ZALNETIA.Common.Constants
{
    public static class SeverityCode
    {
        public const string Info = "1-Info";
        public const string Warn = "2-Warn";
        public const string Error = "3-Error";
        public const string Fatal = "4-Fatal";
        public const string CrError = "CR-Error";
        public const string LdapInfo = "LDAP-Info";
        public const string LdapError = "LDAP-Error";
    }
}
