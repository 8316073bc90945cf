using System;
using System.Linq;

namespace ZALNETIA.Common
{
    public static class UriExtension
    {
        /// <summary>
        /// Returns the first host label, skipping a leading "www"; null for IP or non-DNS hosts.
        /// </summary>
        public static string GetSubdomain(this Uri uri)
        {
            if (uri.HostNameType != UriHostNameType.Dns)
            {
                return null;
            }

            var subnames = uri.DnsSafeHost.Split('.');
            if (!subnames.Any())
            {
                return null;
            }

            if (subnames[0].ToLower() == "www")
            {
                // A host of just "www" yields null.
                if (subnames.Length <= 1)
                {
                    return null;
                }

                return subnames[1];
            }

            return subnames[0];
        }
    }
}
