/*
 * Registers AutoMapper maps in both directions between the Attachment model and AttachmentDTO, for
 * the mapper that scans this assembly.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class AttachmentProfile : Profile
    {
        public AttachmentProfile()
        {
            CreateMap<Attachment, AttachmentDTO>();
            CreateMap<AttachmentDTO, Attachment>();

        }
    }
}
