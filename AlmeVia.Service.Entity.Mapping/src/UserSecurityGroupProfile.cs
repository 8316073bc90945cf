/*
 * Configures AutoMapper to turn a PersonSecurityGroup into a ResponseSingleUserSecurityGroup.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using AlmeVia.Service.Entity.UserSecurityGroup;

namespace AlmeVia.Service.Entity.Mapping
{
    public class UserSecurityGroupProfile : Profile
    {
        public UserSecurityGroupProfile()
        {
            CreateMap<PersonSecurityGroup, ResponseSingleUserSecurityGroup>()
            .ForMember(d => d.Name, o => o.MapFrom(s => s.GroupName));
        }
    }
}
