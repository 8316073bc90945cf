/*
 * Defines two-way AutoMapper maps between StatusDTO and the Status model, found through the
 * assembly's profile scan.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class StatusProfile : Profile
    {
        public StatusProfile()
        {
            CreateMap<StatusDTO, Status>();
            CreateMap<Status, StatusDTO>();
        }
    }
}
