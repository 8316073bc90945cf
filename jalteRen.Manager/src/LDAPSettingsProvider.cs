/*
 * Exposes LDAP login settings from a custom configuration section named LDAPSettings, read as a
 * name/value collection. Each property fetches the section again on every read and indexes it by
 * key. String settings come back null when the key is absent. Integer settings become -1, and
 * boolean settings false, when the value is missing or cannot be parsed.
 */
using ZALNETIA.Core.Contracts.Business;
using System.Configuration;

namespace jalteRen.Manager
{
    public class LDAPSettingsProvider : ILDAPSettingsProvider
    {
        public string LDAPConnectionUrl
        {
            // The cast requires the section to be declared with a handler that produces a
            // NameValueCollection. A missing section makes GetSection return null, and indexing it
            // then throws NullReferenceException.
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["LDAPConnectionUrl"]; }
        }
        public string UserBase
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["UserBase"]; }
        }
        public string LookupUserName
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["LookupUserName"]; }
        }
        public string LookupPassword
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["LookupPassword"]; }
        }

        /// <summary>
        /// Format string whose {0} receives the recovery ticket token in the login flow.
        /// </summary>
        public string RedirectUrlTemplate
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["RedirectUrlTemplate"]; }
        }
        public int DeptId
        {
            // "12" gives 12, while a missing key or "" gives -1. The login flow compares this with
            // the person's single department id.
            get { return ConvertToInt(((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["DeptId"]); }
        }

        public string UserTimeZone
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["UserTimeZone"]; }
        }
        public int ProjectId
        {
            get { return ConvertToInt(((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["ProjectId"]); }
        }

        public string SecurityGroup
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["SecurityGroup"]; }
        }
        /// <summary>
        /// Used by the directory search to filter by memberOf. It may hold a full group DN or just
        /// the group's common name, and null or empty turns filtering off.
        /// </summary>
        public string LDAPSecurityGroup
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["LDAPSecurityGroup"]; }
        }

        public string ClientLogo
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["ClientLogo"]; }
        }

        public bool ShouldCreateNewUser
        {
            get { return ConvertToBool(((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("LDAPSettings"))["ShouldCreateNewUser"]); }
        }

        /// <summary>
        /// Falls back to -1, unlike the 0 fallback in SSOSettingsProvider.
        /// </summary>
        private static int ConvertToInt(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : -1;
        }

        /// <summary>
        /// True only when the text parses to true, such as "True" or "true". "false", "1", "yes" or
        /// a missing key all give false.
        /// </summary>
        private static bool ConvertToBool(string value)
        {
            bool result;
            return bool.TryParse(value, out result) && result;
        }
        
    }
}
