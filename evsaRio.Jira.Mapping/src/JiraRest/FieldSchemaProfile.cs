/*
 * Converts field schemas between the Jira DTO and the model in both directions.
 */
namespace evsaRio.Jira.Mapping.JiraRest
{
    using AutoMapper;
    using evsaRio.Models.Jira;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;

    public class FieldSchemaProfile : Profile
    {
        /// <summary>
        /// The inbound map matches members by name. The outbound one ignores Custom, CustomId and
        /// Items, so a DTO rebuilt from a model leaves those unset.
        /// </summary>
        public FieldSchemaProfile()
        {

            // DTO -> Model
            this.CreateMap<SchemaDTO, FieldSchema>();

            // Model -> DTO
            this.CreateMap<FieldSchema, SchemaDTO>()

                // Basic properties
                .ForMember(d => d.Custom, s => s.Ignore())
                .ForMember(d => d.CustomId, s => s.Ignore())
                .ForMember(d => d.Items, s => s.Ignore());
        }
    }
}
