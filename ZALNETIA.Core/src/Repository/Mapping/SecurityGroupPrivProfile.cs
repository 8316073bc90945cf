/*
 * Maps security group privilege rows to and from the SecurityGroupPriv domain type, matching
 * members by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class SecurityGroupPrivProfile : Profile
    {
        public SecurityGroupPrivProfile()
        {
            // UserName is ignored on read, so a table row never fills it.
            CreateMap<TableSecurityGroupPriv, SecurityGroupPriv>()
                .ForMember(d => d.UserName, o => o.Ignore()); ;
            CreateMap<SecurityGroupPriv, TableSecurityGroupPriv>();
        }
    }
}
