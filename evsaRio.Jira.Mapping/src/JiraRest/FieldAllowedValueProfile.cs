/*
 * Maps Jira allowed-value DTOs into FieldAllowedValue, mapping only in that direction.
 */
namespace evsaRio.Jira.Mapping.JiraRest
{
    using AutoMapper;
    using evsaRio.Models.Jira;
    using evsaRio.Jira.DTO.JiraRest.MetadataDTO;

    public class FieldAllowedValueProfile : Profile
    {
        /// <summary>
        /// Name falls back to Value, e.g. a DTO with only Value "High" gets Name "High".
        /// </summary>
        public FieldAllowedValueProfile()
        {

            // DTO -> Model
            this.CreateMap<AllowedValueDTO, FieldAllowedValue>()

                // Basic properties
                .ForMember(d => d.Name, o => o.MapFrom(s => s.Name ?? s.Value));
        }
    }
}
