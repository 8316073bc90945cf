using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Repository
{
    /// <summary>
    /// Data access for security group records, keyed by int.
    /// </summary>
    public interface ISecurityGroupRepository : IDataRepository<SecurityGroup, int>
    {
    }
}
