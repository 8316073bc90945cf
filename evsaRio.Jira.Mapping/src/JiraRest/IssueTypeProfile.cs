/*
 * Registers a by-convention AutoMapper map from the base issue-type transfer object to the
 * issue-type model, matching members by name.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraRest
{
    public class IssueTypeProfile : Profile
    {
        public IssueTypeProfile()
        {
            CreateMap<IssueTypeBaseDTO, IssueType>();
        }
    }
}
