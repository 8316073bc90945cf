/*
 * Security helper that grants every access type without consulting any context or provider.
 */
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager.Helpers;

namespace ZALNETIA.Core.Manager.Helpers
{
    public class DummySecurityHelper : IContextSecurityHelper
    {
        public bool HasAccess(AccessType accessType)
        {
            return true;
        }
    }
}
