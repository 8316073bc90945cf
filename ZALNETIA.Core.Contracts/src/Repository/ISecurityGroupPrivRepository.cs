using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// SecurityGroupPriv repository. In additional to common methods it declares VerifySecurityGroupPrivs method.
    /// </summary>
    public interface ISecurityGroupPrivRepository : IDataRepository<SecurityGroupPriv, int>
    {
        /// <summary>
        /// allowAll is passed along with the group id.
        /// </summary>
        void VerifySecurityGroupPrivs(int secGroupId, bool allowAll);
    }
}
