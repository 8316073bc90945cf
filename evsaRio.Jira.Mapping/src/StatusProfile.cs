/*
 * Registers two-way AutoMapper maps between StatusDTO and Status, matching same-named members by
 * convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class StatusProfile : Profile
    {
        public StatusProfile()
        {
            this.CreateMap<StatusDTO, Status>();
            this.CreateMap<Status, StatusDTO>();
        }
    }
}
