/*
 * Reads single sign-on settings from a configuration section named SSOSettings, fetching and
 * indexing the section again on each property read.
 */
using ZALNETIA.Core.Contracts.Business;
using System.Configuration;

namespace jalteRen.Manager
{
    public class SSOSettingsProvider : ISSOSettingsProvider
    {
        public string RedirectUrlTemplate
        {
            get { return ((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("SSOSettings"))["RedirectUrlTemplate"]; }
        }
        public int UseDeptId
        {
            get { return ConvertToInt(((System.Collections.Specialized.NameValueCollection)System.Configuration.ConfigurationManager.GetSection("SSOSettings"))["UseDeptId"]); }
        }

        private static int ConvertToInt(string value)
        {
            int result;
            // A missing or non-integer UseDeptId gives 0, where LDAPSettingsProvider falls back to
            // -1. "7" gives 7.
            return int.TryParse(value, out result) ? result : 0;
        }
    }
}
