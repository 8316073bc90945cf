/*
 * Maps issue-type metadata DTOs to IssueType by AutoMapper's default same-name member matching.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class IssueTypeProfile : Profile
    {
        public IssueTypeProfile()
        {
            CreateMap<IssueTypeBaseDTO, IssueType>();
        }
    }
}
