/*
 * Answers access checks for the entity named by the current request by passing its entity code and
 * the requested access type to the security provider. A request with entity code 0 is refused
 * outright, without consulting the provider.
 */
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager.Helpers;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class ContextSecurityHelper : IContextSecurityHelper
    {
        private readonly Contracts.Business.ISecurityProvider _securityProvider;
        private readonly ILorbevelRequestContext _requestContext;

        public ContextSecurityHelper(
            Contracts.Business.ISecurityProvider securityProvider,
            ILorbevelRequestContext requestContext)
        {
            _securityProvider = securityProvider;
            _requestContext = requestContext;
        }

        public bool HasAccess(AccessType accessType)
        {
            if (_requestContext.EntityCode == 0)
            {
                return false;
            }

            var entityCode = _requestContext.EntityCode;
            return _securityProvider.HasAccess(entityCode, accessType);
        }
    }
}
