/*
 * Maps a Jira status DTO to the status model, flattening the nested status category's id into
 * StatusCategoryId and leaving CompleteiconUrl unset.
 */
using AutoMapper;
using DtoJira = evsaRio.Jira.DTO.JiraRest;
using ModelJira = evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class StatusProfile : Profile
    {
        public StatusProfile()
        {
            CreateMap<DtoJira.StatusDTO, ModelJira.Status>()
                .ForMember(d => d.CompleteiconUrl, o => o.Ignore())
                .ForMember(d => d.StatusCategoryId, o => o.MapFrom(s => s.statuscategory.id));

        }
    }
}
