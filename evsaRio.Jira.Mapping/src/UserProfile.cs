/*
 * Registers two-way AutoMapper maps between User and the JiraServer UserDTO, matching members by
 * convention.
 */
namespace evsaRio.Jira.Mapping
{
    using DTO.JiraServer;
    using AutoMapper;
    using Models.Jira;

    public class UserProfile : Profile
    {
        public UserProfile()
        {
            this.CreateMap<User, UserDTO>();
            this.CreateMap<UserDTO, User>();
        }
    }
}
