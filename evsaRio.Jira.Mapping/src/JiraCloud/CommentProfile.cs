/*
 * Converts Jira comments in both directions between the Comment model and the REST CommentDTO with
 * AutoMapper. Going out, the flat author and update-author fields are packed into new UserDTO
 * objects, and self is ignored. Coming in, the nested users are flattened and both timestamp
 * strings are parsed by ParseDateTimeOffsetStr.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraRest;
using evsaRio.Models.Jira;
using System;


namespace evsaRio.Jira.Mapping.JiraCloud
{
    public class CommentProfile : Profile
    {
        public CommentProfile()
        {
            CreateMap<Comment, CommentDTO>()
                .ForMember(d => d.id, o => o.MapFrom(s => s.Id))
                .ForMember(d => d.self, o => o.Ignore())
                .ForMember(d => d.body, o => o.MapFrom(s => s.Body))
                .ForMember(d => d.author, o => o.MapFrom(s => new UserDTO
                {
                    emailaddress = s.AuthorEmail,
                    displayname = s.AuthorFullName,
                }))
                .ForMember(d => d.updateauthor, o => o.MapFrom(s => new UserDTO
                {
                    emailaddress = s.UpdateAuthorEmail,
                    displayname = s.UpdateAuthorFullName,
                }))
                .ForMember(d => d.created, o => o.MapFrom(s => s.Created))
                .ForMember(d => d.updated, o => o.MapFrom(s => s.Updated));

            CreateMap<CommentDTO, Comment>()
                .ForMember(d => d.Id, o => o.MapFrom(s => s.id))
                .ForMember(d => d.IssueKey, o => o.Ignore())
                .ForMember(d => d.AuthorEmail, o => o.MapFrom(s => s.author.emailaddress ?? s.author.accountId))
                .ForMember(d => d.AuthorFullName, o => o.MapFrom(s => s.author.displayname))
                .ForMember(d => d.Body, o => o.MapFrom(s => s.body))
                .ForMember(d => d.Created, o => o.MapFrom(s => ParseDateTimeOffsetStr(s.created)))
                .ForMember(d => d.UpdateAuthorEmail, o => o.MapFrom(s => s.updateauthor.emailaddress ?? s.updateauthor.accountId))
                .ForMember(d => d.UpdateAuthorFullName, o => o.MapFrom(s => s.updateauthor.displayname))
                .ForMember(d => d.Updated, o => o.MapFrom(s => ParseDateTimeOffsetStr(s.updated)));
        }

        /// <summary>
        /// Turns a failed parse into DateTimeOffset.MinValue instead of throwing, so null, empty or
        /// malformed input such as "abc" maps to MinValue. Callers can detect a missing timestamp
        /// by checking for that value.
        /// </summary>
        private static DateTimeOffset ParseDateTimeOffsetStr(string dateStr)
        {
            return DateTimeOffset.TryParse(dateStr, out var parsedRes) ? parsedRes : DateTimeOffset.MinValue;
        }
    }
}
