/*
 * Registers AutoMapper maps that convert Jira REST attachment DTOs to the Attachment model and
 * back. Inbound, the nested author is flattened to its email address, while IssueKey and Mimetype
 * are left unset by the map. Outbound, self, author, content and thumbnail stay unset, so the DTO
 * carries only id, creation time, file name and size.
 */
namespace evsaRio.Jira.Mapping.JiraRest
{
    using AutoMapper;
    using evsaRio.Models.Jira;
    using evsaRio.Jira.DTO.JiraRest;

    public class AttachmentProfile : Profile
    {
        /// <summary>
        /// Because MapFrom takes an expression, AutoMapper guards the author.emailaddress chain, so
        /// a DTO without an author yields a null AuthorEmail rather than throwing.
        /// </summary>
        public AttachmentProfile()
        {

            // DTO -> Model
            this.CreateMap<AttachmentDTO, Attachment>()

                // Initialization
                .ForMember(d => d.Id, o => o.MapFrom(s => s.id))
                .ForMember(d => d.IssueKey, o => o.Ignore())

                // Basic properties
                .ForMember(d => d.AuthorEmail, o => o.MapFrom(s => s.author.emailaddress))
                .ForMember(d => d.Created, o => o.MapFrom(s => s.created))
                .ForMember(d => d.Filename, o => o.MapFrom(s => s.filename))
                .ForMember(d => d.Filesize, o => o.MapFrom(s => s.size))
                .ForMember(d => d.Mimetype, o => o.Ignore());

            // Model -> DTO
            this.CreateMap<Attachment, AttachmentDTO>()

                // Initialization
                .ForMember(d => d.self, o => o.Ignore())
                .ForMember(d => d.id, o => o.MapFrom(s => s.Id))

                // Basic properties
                .ForMember(d => d.author, o => o.Ignore())
                .ForMember(d => d.content, o => o.Ignore())
                .ForMember(d => d.created, o => o.MapFrom(s => s.Created))
                .ForMember(d => d.filename, o => o.MapFrom(s => s.Filename))
                .ForMember(d => d.size, o => o.MapFrom(s => s.Filesize))
                .ForMember(d => d.thumbnail, o => o.Ignore());
        }
    }
}
