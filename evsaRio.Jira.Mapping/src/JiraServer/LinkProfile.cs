/*
 * Defines AutoMapper maps in both directions between the Link model and LinkDTO, matched by member
 * names.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class LinkProfile : Profile
    {
        public LinkProfile()
        {
            CreateMap<Link, LinkDTO>();
            CreateMap<LinkDTO, Link>();
        }
    }
}
