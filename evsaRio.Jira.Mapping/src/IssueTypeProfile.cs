/*
 * Registers two-way AutoMapper maps between IssueTypeDTO and IssueType, matching same-named
 * members by AutoMapper convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class IssueTypeProfile : Profile
    {
        public IssueTypeProfile()
        {
            this.CreateMap<IssueTypeDTO, IssueType>();
            this.CreateMap<IssueType, IssueTypeDTO>();
        }
    }
}
