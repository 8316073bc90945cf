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
    public interface ICheckAccessValidationRuleHelper
    {
        /// <summary>
        /// Tells whether an add of this entity needs an access check before it is stored.
        /// </summary>
        bool NeedCheckAddAccess<T>(T entity);
    }
}
