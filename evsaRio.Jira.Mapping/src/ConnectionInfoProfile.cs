/*
 * Configures AutoMapper maps that move connection settings between the Jira ConnectionInfo model,
 * ConnectionDTO, and the add-on connect request and response types. The model holds its id as a
 * GUID string and its link as Template. The add-on types hold a Guid ConnectId and LinkTemplate.
 * The add-on's Fields is JSON text, while the model's Fields is a parsed array, so these members
 * are converted explicitly in each direction.
 */
namespace evsaRio.Jira.Mapping
{
    using welnoVo.Webhooks.DTO.Responses;
    using AutoMapper;
    using System;
    using welnoVo.Webhooks.DTO.Requests;
    using Models.Jira;
    using DTO.JiraServer;

    public class ConnectionInfoProfile : Profile
    {
        public ConnectionInfoProfile()
        {
            CreateMap<Models.Jira.ConnectionInfo, ConnectionDTO>();
            CreateMap<ConnectionDTO, Models.Jira.ConnectionInfo>();

            // Id and AddOnId stay unset on the response. GUID must hold a string that Guid.Parse
            // accepts, or the map fails.
            CreateMap<ConnectionInfo, AddOnConnectResponse>()
                .ForMember(d => d.Id, o => o.Ignore())
                .ForMember(d => d.ConnectId, o => o.MapFrom(s => Guid.Parse(s.GUID)))
                .ForMember(d => d.LinkTemplate, o => o.MapFrom(s => s.Template))
                .ForMember(d => d.AddOnId, o => o.Ignore());

            // Fields is parsed from JSON text into an array. ConnectId is written back with Guid's
            // default hyphenated format.
            CreateMap<AddOnConnectResponse, ConnectionInfo>()
               .ForMember(d => d.GUID, o => o.MapFrom(s => s.ConnectId.ToString()))
               .ForMember(d => d.Fields, o => o.MapFrom(s => ParseFields(s.Fields)))
               .ForMember(d => d.Template, o => o.MapFrom(s => s.LinkTemplate));

            // Applies the same conversions as the response map to incoming connect requests.
            CreateMap<AddOnConnectRequestPost, ConnectionInfo>()
               .ForMember(d => d.GUID, o => o.MapFrom(s => s.ConnectId.ToString()))
               .ForMember(d => d.Fields, o => o.MapFrom(s => ParseFields(s.Fields)))
               .ForMember(d => d.Template, o => o.MapFrom(s => s.LinkTemplate));

            // Fields, AddOnBaseUrl and AddOnSecret are left unset, so the model's field array is
            // not turned back into JSON here.
            CreateMap<ConnectionInfo, AddOnConnectRequestPost>()
                 .ForMember(d => d.Fields, o => o.Ignore())
                .ForMember(d => d.ConnectId, o => o.MapFrom(s => Guid.Parse(s.GUID)))
                .ForMember(d => d.LinkTemplate, o => o.MapFrom(s => s.Template))
                .ForMember(d => d.AddOnBaseUrl, o => o.Ignore())
                .ForMember(d => d.AddOnSecret, o => o.Ignore());
        }

        /// <summary>
        /// The add-on keeps Fields as the JSON text of the field id list.
        /// </summary>
        private static string[] ParseFields(string fields)
        {
            // Null or whitespace input gives an empty array without deserializing. For example,
            // ["summary","priority"] gives two ids.
            return string.IsNullOrWhiteSpace(fields) ? new string[0] : ServiceStack.Text.JsonSerializer.DeserializeFromString<string[]>(fields);
        }
    }
}
