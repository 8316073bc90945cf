/*
 * Registers an AutoMapper map from allowed-value metadata to FieldAllowedValue for Jira Cloud.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using MetadataDTO = evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class FieldAllowedValueProfile : Profile
    {
        public FieldAllowedValueProfile()
        {
            CreateMap<MetadataDTO.AllowedValueDTO, FieldAllowedValue>()
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name ?? s.Value));
        }
    }
}
