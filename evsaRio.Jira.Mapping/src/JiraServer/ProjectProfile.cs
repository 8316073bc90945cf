/*
 * Sets up AutoMapper conversion both ways between ProjectDTO and the Project model, using default
 * member matching.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class ProjectProfile : Profile
    {
        public ProjectProfile()
        {
            CreateMap<ProjectDTO, Project>();
            CreateMap<Project, ProjectDTO>();
        }
    }
}
