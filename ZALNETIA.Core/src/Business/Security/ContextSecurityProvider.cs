/*
 * Answers the base security provider's role and user-id questions from the injected request
 * context, and a system user passes every role check.
 */
using ZALNETIA.Common.Contracts;
using System.Linq;

namespace ZALNETIA.Core.Business.Security
{
    public class ContextSecurityProvider : SecurityProviderBase
    {
        readonly ILorbevelRequestContext _requestContext;

        public ContextSecurityProvider(ILorbevelRequestContext requestContext)
        {
            _requestContext = requestContext;
        }

        protected override bool IsInRole(string role)
        {
            // A null Roles list means no roles rather than an error, and the role match is exact
            // and case-sensitive.
            return (_requestContext.IsSystemUser || (_requestContext.Roles!= null && _requestContext.Roles.Any(r => r == role)));
        }

        protected override int GetCurrentUserId()
        {
            return _requestContext.UserId;
        }
    }
}
