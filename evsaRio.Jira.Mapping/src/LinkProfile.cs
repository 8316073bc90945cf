/*
 * Registers two-way AutoMapper maps between Link and LinkDTO, matching same-named members by
 * convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class LinkProfile : Profile
    {
        public LinkProfile()
        {
            this.CreateMap<Link, LinkDTO>();
            this.CreateMap<LinkDTO, Link>();
        }
    }
}
