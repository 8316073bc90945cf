/*
 * Supplies the two hooks SecurityProviderBase needs: role checks against the current thread's
 * principal and the current user id from UserInfo.Current.
 */
using System.Security.Principal;
using System.Threading;
using ZALNETIA.Common.Security;

namespace ZALNETIA.Core.Business.Security
{
    public class LorbevelSecurityProvider : SecurityProviderBase
    {
        protected override bool IsInRole(string role)
        {
            var currentPrincipal = Thread.CurrentPrincipal;
            return currentPrincipal.IsInRole(role);
        }

        protected override int GetCurrentUserId()
        {
            return UserInfo.Current.UserId;
        }
    }
}
