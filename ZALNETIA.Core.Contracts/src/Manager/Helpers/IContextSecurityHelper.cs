using ZALNETIA.Common.Constants;
using ZALNETIA.Common.Contracts;
using ZALNETIA.Common.Domain.Interface;
using ZALNETIA.Common.Security;
using ZALNETIA.Core.Contracts.Manager.BizLogic;

namespace ZALNETIA.Core.Contracts.Manager.Helpers
{
    /// <summary>
    /// Manager helper for check user access for add/update/delete operation
    /// </summary>
    public interface IContextSecurityHelper
    {
        /// <summary>
        /// Reports whether the current context grants the given access type.
        /// </summary>
        bool HasAccess(AccessType accessType);
    }
}
