/*
 * Extends the generic SecurityGroup manager with a to-many relation to SecurityGroupPriv, a lookup
 * by name and a privilege check taking an allowAll flag.
 */
using ZALNETIA.Common.Domain;
using ZALNETIA.Common.Domain.Security;

namespace ZALNETIA.Core.Contracts.Manager
{
    public interface ISecurityGroupManager : IManagerContract<SecurityGroup, int>, IToManyRelation<SecurityGroupPriv>
    {
        SecurityGroup GetByName(string securityGroupName);
        void VerifyGroupPrivs(int secGroupId, bool allowAll);
    }
}
