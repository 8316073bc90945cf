/*
 * Registers AutoMapper maps between the domain security group types and their API objects: group
 * names map both ways, while privileges map only from domain to response.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using AlmeVia.Service.Entity.SecurityGroup;

namespace AlmeVia.Service.Entity.Mapping
{
    public class SecurityGroupProfile : Profile
    {
        public SecurityGroupProfile()
        {
            // The domain GroupName appears as Name in the API; the reverse map restores it, and
            // other members match by name.
            CreateMap<ZALNETIA.Common.Domain.Security.SecurityGroup, ResponseSingleSecurityGroupName>()
            .ForMember(d => d.Name, o => o.MapFrom(s => s.GroupName));
            CreateMap<ResponseSingleSecurityGroupName, ZALNETIA.Common.Domain.Security.SecurityGroup>()
            .ForMember(d => d.GroupName, o => o.MapFrom(s => s.Name));

            // Privileges are stored as "Y"/"N"; only "Y" grants.
            CreateMap<SecurityGroupPriv, ResponseSingleSecurityGroupPrivs>()
            .ForMember(d => d.CanRead, o => o.MapFrom(s => s.CanRead == "Y"))
            .ForMember(d => d.CanAdd, o => o.MapFrom(s => s.CanAdd == "Y"))
            .ForMember(d => d.CanUpdate, o => o.MapFrom(s => s.CanUpdate == "Y"))
            .ForMember(d => d.CanDelete, o => o.MapFrom(s => s.CanDelete == "Y"));
        }
    }
}
