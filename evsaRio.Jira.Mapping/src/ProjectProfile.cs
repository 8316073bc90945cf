/*
 * Registers two-way AutoMapper maps between ProjectDTO and Project, matching same-named members by
 * AutoMapper convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class ProjectProfile : Profile
    {
        public ProjectProfile()
        {
            this.CreateMap<ProjectDTO, Project>();
            this.CreateMap<Project, ProjectDTO>();
        }
    }
}
