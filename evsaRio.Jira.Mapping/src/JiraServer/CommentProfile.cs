/*
 * Defines two-way AutoMapper maps between Comment and CommentDTO, found when the assembly's
 * profiles are loaded.
 */
using AutoMapper;
using evsaRio.Jira.DTO.JiraServer;
using evsaRio.Models.Jira;

namespace evsaRio.Jira.Mapping.JiraServer
{
    public class CommentProfile : Profile
    {
        public CommentProfile()
        {
            CreateMap<Comment, CommentDTO>();
            CreateMap<CommentDTO, Comment>();
        }
    }
}
