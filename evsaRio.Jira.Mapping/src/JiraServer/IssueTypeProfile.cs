/*
 * Registers two-way AutoMapper maps between IssueTypeDTO and the IssueType model, relying on
 * same-named members matching.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class IssueTypeProfile : Profile
    {
        public IssueTypeProfile()
        {
            CreateMap<IssueTypeDTO, IssueType>();
            CreateMap<IssueType, IssueTypeDTO>();
        }
    }
}
