/*
 * Holds fixed message texts for rejected requests: a request without authentication, an invalid
 * DeptId and a user who is not Security Administrator.
 */
using ZALNETIA.Common.Constants;

namespace evsaRio.WebHooks
{
    internal static class ErrorMessages
    {
        internal const string NotAuthenticatedRequest = "The request is not authenticated.";
        internal const string InvalidDeptId = "Invalid DeptId."; 
        internal const string UserMustBeSecurityAdmin = "The user must be Security Administrator.";
    }
}
