using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraCloud
{
    /// <summary>
    /// AutoMapper profile pairing Jira Cloud attachment DTOs with the integration's Attachment
    /// model in both directions.
    /// </summary>
    public class AttachmentProfile : Profile
    {
        public AttachmentProfile()
        {
            // Only id, filename, size and created are copied; self, content, thumbnail and author
            // are left unset on the DTO.
            CreateMap<Attachment, AttachmentDTO>()
                .ForMember(d => d.id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.self, o => o.Ignore()) //not mapped for now - Jira cloud URI https://your-domain.atlassian.net/rest/api/3/attachment/{id}
                .ForMember(d => d.filename, o => o.MapFrom(s => s.Filename))
                .ForMember(d => d.size, o => o.MapFrom(s => s.Filesize))
                .ForMember(d => d.content, o => o.Ignore()) //not mapped for now - Jira cloud URI https://your-domain.atlassian.net/rest/servicedeskapi/request/ISSUE-24/attachment/10021/file/data.csv
                .ForMember(d => d.thumbnail, o => o.Ignore()) //not mapped for now
                .ForMember(d => d.created, o => o.MapFrom(s => s.Created))
                .ForMember(d => d.author, o => o.Ignore());

            // IssueKey and Mimetype are ignored, so they stay at their defaults after mapping and
            // must be set by the caller.
            CreateMap<AttachmentDTO, Attachment>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.id))
                .ForMember(d => d.IssueKey, o => o.Ignore())
                .ForMember(d => d.AuthorEmail, o => o.MapFrom(s => s.author.emailaddress ?? s.author.accountId)) //Jira Cloud doesn't leave in email address
                .ForMember(d => d.Created, o => o.MapFrom(s => s.created))
                .ForMember(d => d.Filename, o => o.MapFrom(s => s.filename))
                .ForMember(d => d.Filesize, o => o.MapFrom(s => s.size))
                .ForMember(d => d.Mimetype, o => o.Ignore()); //not mapped for now
        }
    }
}
