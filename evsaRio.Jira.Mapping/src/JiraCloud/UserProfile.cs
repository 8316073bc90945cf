/*
 * Defines AutoMapper conversions in both directions between the User model and the Jira REST
 * UserDTO.
 */
using AutoMapper;

using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class UserProfile : Profile
    {
        public UserProfile()
        {
            // The DTO's id comes from the model's AccountId, and the other listed DTO fields are
            // ignored, so they are left unset.
            CreateMap<User, UserDTO>()
                .ForMember(dto => dto.active, u => u.Ignore())
                .ForMember(dto => dto.key, u => u.Ignore())
                .ForMember(dto => dto.timezone, u => u.Ignore())
                .ForMember(dto => dto.locale, u => u.Ignore())
                .ForMember(dto => dto.self, o => o.Ignore())
                .ForMember(dto => dto.id, o => o.MapFrom(s => s.AccountId))
                .ForMember(dto => dto.accountType, o => o.Ignore());

            // The reverse map ignores the model's Id, so the DTO's id is not copied into it by
            // name.
            CreateMap<UserDTO, User>()
                .ForMember(u => u.Id, dto => dto.Ignore());
        }
    }
}
