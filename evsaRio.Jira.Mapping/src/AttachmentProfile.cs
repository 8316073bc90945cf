/*
 * Registers two-way AutoMapper maps between Attachment and AttachmentDTO, matching same-named
 * members by convention.
 */
namespace evsaRio.Jira.Mapping
{
    using AutoMapper;
    using DTO;
    using Models.Jira;

    public class AttachmentProfile : Profile
    {
        public AttachmentProfile()
        {
            CreateMap<Attachment, AttachmentDTO>();
            CreateMap<AttachmentDTO, Attachment>();
        }
    }
}
