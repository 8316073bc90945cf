/*
 * Sets a request context's Roles to an empty array as its default.
 */
using ZALNETIA.Common.Contracts;

namespace evsaRio.Utils
{
    public static class RequestContextHelper
    {
        public static void SetDefaultValues(ILorbevelRequestContext requestContext)
        {
            requestContext.Roles = new string[0];
        }
    }
}
