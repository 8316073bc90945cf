/*
 * Builds the IssueField model from a Jira field-metadata DTO, mapping only in that direction. Only
 * Name and Schema are filled. Id, NameKey, ColumnCssClass, ColumnHeadingKey and TypeInfo are
 * explicitly ignored and stay at their defaults.
 */
namespace evsaRio.Jira.Mapping.JiraRest
{
    using AutoMapper;
    using evsaRio.Models.Jira;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;

    public class IssueFieldProfile : Profile
    {
        /// <summary>
        /// Schema is converted with whatever SchemaDTO-to-FieldSchema map the configuration holds,
        /// so it depends on that map being registered too.
        /// </summary>
        public IssueFieldProfile()
        {

            // DTO -> Model
            this.CreateMap<FieldDTO, IssueField>()

                // Initialization
                .ForMember(d => d.Id, o => o.Ignore())

                // Basic properties
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name))

                // Type properties
                .ForMember(d => d.NameKey, o => o.Ignore())
                .ForMember(d => d.ColumnCssClass, o => o.Ignore())
                .ForMember(d => d.ColumnHeadingKey, o => o.Ignore())

                // Schema
                .ForMember(d => d.Schema, o => o.MapFrom(s => s.Schema))
                .ForMember(d => d.TypeInfo, o => o.Ignore());
        }
    }
}
