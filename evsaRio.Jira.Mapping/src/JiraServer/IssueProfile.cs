/*
 * Sets up AutoMapper conversion both ways between the Issue model and IssueDTO, using default
 * member matching.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class IssueProfile : Profile
    {
        public IssueProfile()
        {
            CreateMap<Issue, IssueDTO>();
            CreateMap<IssueDTO, Issue>();
        }
    }
}
