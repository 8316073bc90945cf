/*
 * Registers two-way AutoMapper maps between Issue and IssueDTO, matching same-named members by
 * convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class IssueProfile : Profile
    {
        public IssueProfile()
        {
            this.CreateMap<Issue, IssueDTO>();
            this.CreateMap<IssueDTO, Issue>();
        }
    }
}
