/*
 * Maps security groups in both directions between SecurityGroup and its table row, matching
 * members by name.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using ZALNETIA.Core.Repository.Entity.DbModels;

namespace ZALNETIA.Core.Repository.Mapping
{
    public class SecurityGroupProfile : Profile
    {
        public SecurityGroupProfile()
        {
            CreateMap<SecurityGroup, TableSecurityGroup>();
            // UserName is left unset when reading a row.
            CreateMap<TableSecurityGroup, SecurityGroup>()
                .ForMember(d => d.UserName, o => o.Ignore());
        }
    }
}
