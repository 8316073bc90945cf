/*
 * Configures AutoMapper conversions from the security Person to the two user response shapes,
 * building display names from the name parts.
 */
using AutoMapper;
using ZALNETIA.Common.Domain.Security;
using ralbeRio.Service.Entity.Integration.Users;
using ralbeRio.Service.Entity.TestRunner.Users;

namespace ralbeRio.Service.Entity.Mapping
{
    public class UsersProfile : Profile
    {
        public UsersProfile()
        {
            CreateMap<Person, UsersResponse>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.Name, o => o.MapFrom(s => string.Format("{0}, {1}", s.LastName, s.FirstName)))
                .ForMember(d => d.Email, o => o.MapFrom(s => s.Email));

            CreateMap<Person, UserResponse>()
                .ForMember(d => d.Name, o => o.MapFrom(s => string.Format("{0}, {1} {2}", s.LastName, s.FirstName, s.Mi)));
        }
    }
}
