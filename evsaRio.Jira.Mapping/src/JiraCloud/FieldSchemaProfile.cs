/*
 * Registers AutoMapper maps both ways between schema metadata and FieldSchema for Jira Cloud.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using MetadataDTO = evsaRio.Jira.DTO.JiraRest.MetadataDTO;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class FieldSchemaProfile : Profile
    {
        public FieldSchemaProfile()
        {
            // Members are matched by name convention.
            CreateMap<MetadataDTO.SchemaDTO, FieldSchema>();
            // Custom, CustomId and Items are ignored, so they stay unset on DTOs built from a
            // FieldSchema and configuration validation doesn't report them as unmapped.
            CreateMap<FieldSchema, MetadataDTO.SchemaDTO>()
                .ForMember(d => d.Custom, s => s.Ignore())
                .ForMember(d => d.CustomId, s => s.Ignore())
                .ForMember(d => d.Items, s => s.Ignore());
        }
    }
}
