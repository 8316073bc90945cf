/*
 * Registers an AutoMapper map from field metadata to IssueField, copying the name and schema and
 * building type info from the allowed values.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using MetadataDTO = evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class IssueFieldProfile : Profile
    {
        public IssueFieldProfile()
        {
            // Id, NameKey and both column members are ignored and keep their defaults; Schema and
            // TypeInfo need maps for their member types in the same configuration.
            CreateMap<MetadataDTO.FieldDTO, IssueField>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))
                .ForMember(d => d.NameKey, o => o.Ignore())
                .ForMember(d => d.ColumnCssClass, o => o.Ignore())
                .ForMember(d => d.ColumnHeadingKey, o => o.Ignore())
                .ForMember(d => d.Schema, o => o.MapFrom(s => s.Schema))
                .ForMember(d => d.TypeInfo, o => o.MapFrom(s => s.AllowedValues));
        }
    }
}
