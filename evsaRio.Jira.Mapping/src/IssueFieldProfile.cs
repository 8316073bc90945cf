/*
 * Registers two-way AutoMapper maps for issue fields and the FieldSchema, FieldTypeInfo and
 * FieldAllowedValue types, between the DTO namespaces and Models.Jira.
 */
namespace evsaRio.Jira.Mapping
{
    using System.Collections.Generic;
    using AutoMapper;
    using DTO.JiraServer;
    using Models.Jira;

    public class IssueFieldProfile : Profile
    {
        public IssueFieldProfile()
        {
            this.CreateMap<IssueFieldDTO, IssueField>();
            this.CreateMap<IssueField, IssueFieldDTO>();

            this.CreateMap<DTO.FieldSchema, Models.Jira.FieldSchema>();
            this.CreateMap<Models.Jira.FieldSchema, DTO.FieldSchema>();

            // A null AllowedValues on the DTO is swapped for an empty list before mapping, so the
            // model gets an empty collection.
            this.CreateMap<DTO.FieldTypeInfo, Models.Jira.FieldTypeInfo>()
                .ForMember(d => d.AllowedValues, o => o.MapFrom(s => s.AllowedValues ?? new List<DTO.FieldAllowedValue>()));
            this.CreateMap<Models.Jira.FieldTypeInfo, DTO.FieldTypeInfo>();

            this.CreateMap<DTO.FieldAllowedValue, Models.Jira.FieldAllowedValue>();
            this.CreateMap<Models.Jira.FieldAllowedValue, DTO.FieldAllowedValue>();
        }
    }
}
